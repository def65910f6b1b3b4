// Stand-in for FangPage.WMS, the FangPage WMS site system that hosts LorleVik's pages, written
// from LorleVik's calls only. Sign-in is not rebuilt: the signed-in user is the one whose id
// the "userid" cookie holds (no cookie or no such user: nobody, userid 0).
using System;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using FangPage.Data;
using FangPage.MVC;
using FangPage.WMS.Model;

namespace FangPage.WMS
{
    /// <summary>
    /// 页面控制器基类：页面加载时执行View()，ShowErr的信息代替页面视图输出
    /// </summary>
    public class FPController : Page
    {
        protected UserInfo userinfo;
        protected int userid;
        private string errmsg = "";

        public FPController()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["userid"];
            int uid;
            this.userinfo = DbHelper.ExecuteModel<UserInfo>(cookie != null && int.TryParse(cookie.Value, out uid) ? uid : 0);
            this.userid = this.userinfo.id;
        }

        protected virtual void View()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.View();
        }

        protected void ShowErr(string msg)
        {
            this.errmsg = msg;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (this.errmsg == "")
            {
                base.Render(writer);
            }
            else
            {
                writer.Write("<!DOCTYPE html><html><body><p class=\"error\">" + HttpUtility.HtmlEncode(this.errmsg) + "</p></body></html>");
            }
        }
    }

    /// <summary>
    /// 前台页面控制器
    /// </summary>
    public class BaseController : FPController
    {
        protected int sortid = FPRequest.GetInt("sortid");
        protected SortInfo sortinfo;
        protected int channelid = FPRequest.GetInt("channelid");
        protected int typeid = FPRequest.GetInt("typeid");

        public BaseController()
        {
            this.sortinfo = SortBll.GetSortInfo(this.sortid);
        }
    }

    /// <summary>
    /// 后台页面控制器：未登录时拒绝访问，不执行View()
    /// </summary>
    public class AdminController : FPController
    {
        protected bool isperm;
        protected bool ispost = HttpContext.Current.Request.HttpMethod == "POST";
        protected bool isfile = HttpContext.Current.Request.Files.Count > 0 && HttpContext.Current.Request.Files[0].FileName != "";
        protected string action = FPRequest.GetString("action");
        protected string link = "";
        protected string webpath = HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/";
        protected SysConfig sysconfig = new SysConfig();
        protected string msg = "";

        public AdminController()
        {
            this.isperm = this.userinfo.roleid == 1;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (this.userid == 0)
            {
                ShowErr("对不起，您还没有登录。");
            }
            else
            {
                base.OnLoad(e);
            }
        }

        protected void AddMsg(string msg)
        {
            this.msg = msg;
        }
    }

    /// <summary>
    /// 系统配置
    /// </summary>
    public class SysConfig
    {
        public string adminpath = "";
    }

    /// <summary>
    /// 栏目业务类
    /// </summary>
    public class SortBll
    {
        public static SortInfo GetSortInfo(int id)
        {
            return DbHelper.ExecuteModel<SortInfo>(id);
        }

        /// <summary>
        /// 栏目及其所有子栏目的编号，以逗号隔开
        /// </summary>
        public static string GetChildSorts(SortInfo sortinfo)
        {
            string sortids = sortinfo.id.ToString();
            if (sortinfo.id > 0)
            {
                foreach (SortInfo child in DbHelper.ExecuteList<SortInfo>(DbHelper.MakeAndWhere("parentid", sortinfo.id)))
                {
                    sortids += "," + GetChildSorts(child);
                }
            }
            return sortids;
        }
    }

    /// <summary>
    /// 文件上传：保存到网站的upload/用户编号/目录，返回JSON {error, filename}
    /// </summary>
    public class UpLoad
    {
        public string FileSaveAs(HttpPostedFile postedfile, int uid)
        {
            string error = "", filename = "";
            if (postedfile.ContentLength == 0)
            {
                error = "上传的文件为空。";
            }
            else
            {
                filename = HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/upload/" + uid + "/" + Guid.NewGuid().ToString("N") + Path.GetExtension(postedfile.FileName);
                Directory.CreateDirectory(Path.GetDirectoryName(FPUtils.GetMapPath(filename)));
                postedfile.SaveAs(FPUtils.GetMapPath(filename));
            }
            return new JavaScriptSerializer().Serialize(new { error = error, filename = filename });
        }
    }
}
