/*
 * Entity for article records: a sort id plus title, image, summary and content text, each string
 * starting empty so that a new instance has no null fields. It uses the same ModelPrefix value,
 * "News", as NewsInfo.
 */
using FangPage.Data;
using FangPage.MVC;
using FangPage.WMS;

namespace LorleVik.Model
{
    /// <summary>
    /// 表 [LorleVik_Article] 实体类
    /// </summary>
    [ModelPrefix("News")]
    public class ArticleInfo
    {
        /// <summary>
        /// 初始化实例
        /// </summary>
        public ArticleInfo()
        {

        }

        #region 实体属性

        /// <summary>
        /// sortid carries the PrimaryKey attribute, so records are keyed by sort rather than by an
        /// id of their own; it stays 0 until set.
        /// </summary>
        private int m_sortid;
        /// <summary>
        /// 栏目编号
        /// </summary>
	    [PrimaryKey(true)]
        public int sortid
        {
            get { return m_sortid; }
            set { m_sortid=value; }
        }

        private string m_title=string.Empty;
        /// <summary>
        /// 文档标题
        /// </summary>
        public string title
        {
            get { return m_title; }
            set { m_title=value; }
        }

        private string m_img=string.Empty;
        /// <summary>
        /// 图片地址
        /// </summary>
        public string img
        {
            get { return m_img; }
            set { m_img=value; }
        }

        private string m_description=string.Empty;
        /// <summary>
        /// 文档摘要
        /// </summary>
        public string description
        {
            get { return m_description; }
            set { m_description=value; }
        }

        private string m_content=string.Empty;
        /// <summary>
        /// 文档内容
        /// </summary>
        public string content
        {
            get { return m_content; }
            set { m_content=value; }
        }


        #endregion

    }
}
