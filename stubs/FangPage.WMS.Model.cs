// Stand-in for FangPage.WMS.Model, the host's models of the FangPage WMS site system, written
// from LorleVik's calls only. Their tables and a small sample are in stubs/fangpage.sql.
using FangPage.Data;

namespace FangPage.WMS.Model
{
    /// <summary>
    /// 表 [FangPage_Sort] 栏目
    /// </summary>
    public class SortInfo
    {
        [PrimaryKey(true)]
        public int id { get; set; }
        public int appid { get; set; }
        public int channelid { get; set; }
        public int parentid { get; set; }
        public string name { get; set; } = string.Empty;
        /// <summary>
        /// 可选类别编号，以逗号隔开
        /// </summary>
        public string types { get; set; } = string.Empty;
        /// <summary>
        /// 子栏目数
        /// </summary>
        public int subcounts { get; set; }
        public int display { get; set; }

        [BindField(false)]
        public AppInfo SortAppInfo
        {
            get { return DbHelper.ExecuteModel<AppInfo>(this.appid); }
        }
    }

    /// <summary>
    /// 表 [FangPage_App] 应用
    /// </summary>
    public class AppInfo
    {
        [PrimaryKey(true)]
        public int id { get; set; }
        public string name { get; set; } = string.Empty;
        public string indexpage { get; set; } = string.Empty;
    }

    /// <summary>
    /// 表 [FangPage_Type] 类别
    /// </summary>
    public class TypeInfo
    {
        [PrimaryKey(true)]
        public int id { get; set; }
        public string name { get; set; } = string.Empty;
        public int display { get; set; }
    }

    /// <summary>
    /// 表 [FangPage_User] 用户，roleid 1为管理员
    /// </summary>
    public class UserInfo
    {
        [PrimaryKey(true)]
        public int id { get; set; }
        public string name { get; set; } = string.Empty;
        public int roleid { get; set; }
    }
}
