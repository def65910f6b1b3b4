using System.Web;
using LorleVik.Model;

namespace LorleVik
{
	/// <summary>
	/// 文章业务类
	/// </summary>
	public class ArticleBll
	{
		/// <summary>
		/// 获取文章实体
		/// </summary>
		/// <param name="sortid"></param>
		/// <returns>ArticleInfo</returns>
		public static ArticleInfo GetArticleInfo(int sortid)
		{
			// The category id is passed as the lookup key for the article.
			return FangPage.Data.DbHelper.ExecuteModel<ArticleInfo>(sortid);
		}
	}
}
