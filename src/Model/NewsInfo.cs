using System;
using System.Web;

namespace LorleVik.Model
{
	/// <summary>
	/// 实体类内容资讯 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[FangPage.Data.Table("lorlevik", "内容资讯")]
	public class NewsInfo
	{
		#region Model
		/// <summary>
		/// 主键ID
		/// </summary>
		[FangPage.Data.PrimaryKey, FangPage.Data.Text(20), FangPage.Data.Field("id", Length=32)]
		public int id
		{set; get;}
		/// <summary>
		/// 所属频道
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("channelid", Length=32)]
		public int channelid
		{set; get;}
		/// <summary>
		/// 所属栏目
		/// </summary>
		[FangPage.Data.Required,FangPage.Data.Text(20),FangPage.Data.Field("sortid", Length=32)]
		public int sortid
		{set; get;}
		/// <summary>
		/// 所属内容类型
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("typelist", Length=127)]
		public string typelist
		{set; get;}
		/// <summary>
		/// 会员ID
		/// </summary>
		[FangPage.Data.Required,FangPage.Data.Text(20),FangPage.Data.Field("uid", Length=32)]
		public int uid
		{set; get;}
		/// <summary>
		/// 标题
		/// </summary>
		[FangPage.Data.Required,FangPage.Data.Text(20),FangPage.Data.Field("title", Length=255)]
		public string title
		{set; get;}
		/// <summary>
		/// 副标题
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("subtitle", Length=255)]
		public string subtitle
		{set; get;}
		/// <summary>
		/// 关键字
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("keywords", Length=255)]
		public string keywords
		{set; get;}
		/// <summary>
		/// 关键词
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("tags", Length=255)]
		public string tags
		{set; get;}
		/// <summary>
		/// 缩略图
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("thumb", Length=255)]
		public string thumb
		{set; get;}
		/// <summary>
		/// 文件地址
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("file", Length=255)]
		public string file
		{set; get;}
		/// <summary>
		/// 视频地址
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("media")]
		public string media
		{set; get;}
		/// <summary>
		/// 访问地址
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("otherurl", Length=500)]
		public string otherurl
		{set; get;}
		/// <summary>
		/// 内容
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("content")]
		public string content
		{set; get;}
		/// <summary>
		/// 发表时间
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("postdatetime", Length=20)]
		public DateTime postdatetime
		{set; get;}
		/// <summary>
		/// 会员自升天时间
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("postdatetime1", Length=20)]
		public DateTime postdatetime1
		{set; get;}
		/// <summary>
		/// 会员升天间隔天数
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("postnumber", Length=32)]
		public int postnumber
		{set; get;}
		/// <summary>
		/// 作者
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("author", Length=255)]
		public string author
		{set; get;}
		/// <summary>
		/// 编辑
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("editor", Length=127)]
		public string editor
		{set; get;}
		/// <summary>
		/// 浏览量
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("views", Length=32)]
		public int views
		{set; get;}
		/// <summary>
		/// 下载量
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("downloads", Length=32)]
		public int downloads
		{set; get;}
		/// <summary>
		/// 文章付费积分，0为免费
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("price", Length=32)]
		public int price
		{set; get;}
		/// <summary>
		/// 排序
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("display", Length=32)]
		public int display
		{set; get;}
		/// <summary>
		/// 状态
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("status", Length=32)]
		public int status
		{set; get;}
		/// <summary>
		/// 自定义字段(主要用于留言信息，暂无作用)
		/// </summary>
		[FangPage.Data.Text(20),FangPage.Data.Field("field")]
		public string field
		{set; get;}
		#endregion Model

	}
}
