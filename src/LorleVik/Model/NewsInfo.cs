/*
 * Entity for news records used by newsmanage, which filters on uid, sortid and typelist, orders by
 * postdatetime, and copies records by changing sortid and inserting them. Most members are plain
 * properties over private fields: strings start empty, counters start at 0, and the post time is
 * taken when the instance is made. UserInfo and SortInfo are read-only, marked BindField(false),
 * and load their records by uid and sortid on first read, then keep them.
 */
using System;
using System.Data;
using System.Security;
using FangPage.Data;
using FangPage.MVC;
using FangPage.WMS;
using FangPage.WMS.Model;

namespace LorleVik.Model
{
    /// <summary>
    /// 表 [LorleVik_News] 实体类
    /// </summary>
    [ModelPrefix("News")]
    public class NewsInfo
    {
        /// <summary>
        /// 初始化实例
        /// </summary>
        public NewsInfo()
        {

        }

        #region 实体属性

        /// <summary>
        /// id is the identity key, and newsmanage treats a loaded record whose id is 0 as not
        /// found.
        /// </summary>
        private int m_id;
        /// <summary>
        /// 编号
        /// </summary>
	    [Identity, PrimaryKey(true)]
        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private int m_uid;
        /// <summary>
        /// 用户编号
        /// </summary>
        public int uid
        {
            get { return m_uid; }
            set { m_uid=value; }
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        [BindField(false)]
        public UserInfo UserInfo
        {
            get
            {
                // The record is loaded once and cached, so changing uid later does not reload it;
                // read UserInfo only after uid holds its final value.
                if (m_userinfo == null)
                {
                    m_userinfo = DbHelper.ExecuteModel<UserInfo>(uid);
                }
                return m_userinfo;
            }
        }
        private UserInfo m_userinfo;

        private int m_channelid;
        /// <summary>
        /// 频道编号
        /// </summary>
        public int channelid
        {
            get { return m_channelid; }
            set { m_channelid=value; }
        }

        private int m_sortid;
        /// <summary>
        /// 栏目编号
        /// </summary>
        public int sortid
        {
            get { return m_sortid; }
            set { m_sortid=value; }
        }

        /// <summary>
        /// 栏目信息
        /// </summary>
        [BindField(false)]
        public SortInfo SortInfo
        {
            get
            {
                // This caches the same way as UserInfo: after newsmanage sets a new sortid before
                // an insert, a SortInfo read earlier would still show the old sort.
                if (m_sortinfo == null)
                {
                    m_sortinfo = DbHelper.ExecuteModel<SortInfo>(sortid);
                }
                return m_sortinfo;
            }
        }
        private SortInfo m_sortinfo;

        /// <summary>
        /// Holds comma-separated type ids such as "2,7". newsmanage finds records of a type by
        /// wrapping this value in commas, so entries must be bare ids with no spaces, or ", 7"
        /// would not match "%,7,%".
        /// </summary>
        private string m_typelist=string.Empty;
        /// <summary>
        /// 类别列表
        /// </summary>
        public string typelist
        {
            get { return m_typelist; }
            set { m_typelist=value; }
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

        private string m_subtitle=string.Empty;
        /// <summary>
        /// 副标题
        /// </summary>
        public string subtitle
        {
            get { return m_subtitle; }
            set { m_subtitle=value; }
        }

        private string m_color=string.Empty;
        /// <summary>
        /// 文档标题颜色
        /// </summary>
        public string color
        {
            get { return m_color; }
            set { m_color=value; }
        }

        /// <summary>
        /// This is stored as an int, as are allowcomment, allowcopy and istop, and each defaults to
        /// 0.
        /// </summary>
        private int m_strong=0;
        /// <summary>
        /// 标题加粗
        /// </summary>
        public int strong
        {
            get { return m_strong; }
            set { m_strong=value; }
        }
        private string m_keywords=string.Empty;
        /// <summary>
        /// 关键词
        /// </summary>
        public string keywords
        {
            get { return m_keywords; }
            set { m_keywords=value; }
        }

        private string m_otherurl=string.Empty;
        /// <summary>
        /// 其它地址
        /// </summary>
        public string otherurl
        {
            get { return m_otherurl; }
            set { m_otherurl=value; }
        }
        /// <summary>
        /// Marked NText, the only property in this class given that attribute.
        /// </summary>
        private string m_content=string.Empty;
        /// <summary>
        /// 文档内容
        /// </summary>
	    [NText]
        public string content
        {
            get { return m_content; }
            set { m_content=value; }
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
        private string m_img=string.Empty;
        /// <summary>
        /// 图片地址
        /// </summary>
        public string img
        {
            get { return m_img; }
            set { m_img=value; }
        }

        private string m_file=string.Empty;
        /// <summary>
        /// 文件地址
        /// </summary>
        public string file
        {
            get { return m_file; }
            set { m_file=value; }
        }
        private string m_source=string.Empty;
        /// <summary>
        /// 文章来源
        /// </summary>
        public string source
        {
            get { return m_source; }
            set { m_source=value; }
        }

        private string m_author=string.Empty;
        /// <summary>
        /// 文档作者
        /// </summary>
        public string author
        {
            get { return m_author; }
            set { m_author=value; }
        }

        /// <summary>
        /// Set from DbUtils.GetDateTime() when the object is created, so a new record carries its
        /// creation time unless one is assigned; newsmanage sorts its list by this value, newest
        /// first.
        /// </summary>
        private DateTime m_postdatetime=DbUtils.GetDateTime();
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime postdatetime
        {
            get { return m_postdatetime; }
            set { m_postdatetime=value; }
        }

        /// <summary>
        /// The views, downloads and comments counters all start at 0 for a new instance.
        /// </summary>
        private int m_views = 0;
        /// <summary>
        /// 浏览量
        /// </summary>
        public int views
        {
            get { return m_views; }
            set { m_views = value; }
        }
        private int m_downloads = 0;
        /// <summary>
        /// 下载量
        /// </summary>
        public int downloads
        {
            get { return m_downloads; }
            set { m_downloads = value; }
        }
        private int m_comments = 0;
        /// <summary>
        /// 评论数
        /// </summary>
        public int comments
        {
            get { return m_comments; }
            set { m_comments = value; }
        }

        private string m_attachments=string.Empty;
        /// <summary>
        /// 附件
        /// </summary>
        public string attachments
        {
            get { return m_attachments; }
            set { m_attachments=value; }
        }
        private string m_editor=string.Empty;
        /// <summary>
        /// 文档编辑器
        /// </summary>
        public string editor
        {
            get { return m_editor; }
            set { m_editor=value; }
        }

        /// <summary>
        /// Defaults to 0 for a new record.
        /// </summary>
        private int m_status=0;
        /// <summary>
        /// 审核状态
        /// </summary>
        public int status
        {
            get { return m_status; }
            set { m_status=value; }
        }
        /// <summary>
        /// m_hidden has no property, so only code in this class can read or set it, and it keeps
        /// its default of 0.
        /// </summary>
        private int m_hidden=0;
        private int m_allowcomment=0;
        /// <summary>
        /// 是否允许评论
        /// </summary>
        public int allowcomment
        {
            get { return m_allowcomment; }
            set { m_allowcomment=value; }
        }

        private int m_allowcopy=0;
        /// <summary>
        /// 是否允许复制
        /// </summary>
        public int allowcopy
        {
            get { return m_allowcopy; }
            set { m_allowcopy=value; }
        }
        private int m_istop = 0;
        /// <summary>
        /// 是否置顶
        /// </summary>
        public int istop
        {
            get { return m_istop; }
            set { m_istop = value; }
        }

        /// <summary>
        /// These fields have no properties either and keep their defaults unless code in this class
        /// sets them.
        /// </summary>
        private int m_isindex = 0;
        private int m_isfouce = 0;
        private int m_isimgnews=0;
        private string m_lastedit = string.Empty;
        private string m_auditer = string.Empty;

        #endregion

    }
}
