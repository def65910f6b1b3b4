using System.Web;

namespace LorleVik.Model
{
	/// <summary>
	/// 实体类文章资讯 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[FangPage.Data.Table("fp_article", "文章资讯")]
	public class ArticleInfo
	{
		#region Model
		/// <summary>
		/// 主键ID
		/// </summary>
		[FangPage.Data.PrimaryKey, FangPage.Data.Text(20), FangPage.Data.Field("id", Length=32)]
		public int id
		{set; get;}
		/// <summary>
		/// 所属栏目
		/// </summary>
		[FangPage.Data.Required,FangPage.Data.Text(20),FangPage.Data.Field("sortid", Length=32)]
		public int sortid
		{set; get;}
		/// <summary>
		/// 标题
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("title", Length=127)]
		public string title
		{set; get;}
		/// <summary>
		/// 缩略图
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("thumb", Length=127)]
		public string thumb
		{set; get;}
		/// <summary>
		/// 图集
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("picturelist")]
		public string picturelist
		{set; get;}
		/// <summary>
		/// 内容
		/// </summary>
		[FangPage.Data.Text(50),FangPage.Data.Field("content")]
		public string content
		{set; get;}
		/// <summary>
		/// 文章付费积分，0为免费
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("price", Length=32)]
		public int price
		{set; get;}
		/// <summary>
		/// 自定义字段
		/// </summary>
		[FangPage.Data.Text(50),FangPage.Data.Field("field")]
		public string field
		{set; get;}
		#endregion Model
	}
}
