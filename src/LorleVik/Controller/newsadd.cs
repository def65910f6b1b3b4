/*
 * Admin form that adds a new NewsInfo or edits an existing one chosen by id. View resolves the
 * sort from the query or from the loaded article, and stops with ShowErr when the article or sort
 * is missing. On a post it copies the form fields onto the article, optionally replaces its
 * uploaded file, then updates or inserts it. Runs not stopped by an error also load the content
 * types the sort allows, for the form.
 */
using System.Collections.Generic;
using System.Web;
using FangPage.Data;
using FangPage.MVC;
using FangPage.WMS;
using FangPage.WMS.Model;
using LorleVik.Model;
using LitJson;

namespace LorleVik.Controller
{
    /// <summary>
    /// 内容资讯后台添加
    /// </summary>
    public class newsadd : AdminController
    {
        protected int id = FPRequest.GetInt("id");
        protected int sortid = FPRequest.GetInt("sortid");
        protected SortInfo sortinfo = new SortInfo();
        protected NewsInfo newsinfo = new NewsInfo();
        protected List<TypeInfo> typelist = new List<TypeInfo>();
        protected string reurl = "newsmanage.aspx";
        protected override void View()
        {
            // New articles start with status 1 when isperm holds. An article loaded below replaces
            // this object, so this default only affects adds.
            if (isperm)
            {
                this.newsinfo.status = 1;
            }
            if (this.id > 0)
            {
                this.newsinfo = DbHelper.ExecuteModel<NewsInfo>(this.id);
                if (this.newsinfo.id == 0)
                {
                    ShowErr("对不起，该文章不存在或已被删除。");
                    return;
                }
                // An edit request without sortid falls back to the article's own sort.
                if (this.sortid == 0)
                {
                    sortid = this.newsinfo.sortid;
                }
            }
            sortinfo = SortBll.GetSortInfo(this.sortid);
            if (this.sortinfo.id == 0)
            {
                ShowErr("对不起，该栏目不存在或已被删除。");
                return;
            }
            // Link to the sort's index page, e.g. sortid 12 gives indexpage + "?sortid=12".
            this.link = sortinfo.SortAppInfo.indexpage + "?sortid=" + this.sortid;
            if (ispost)
            {
                // The loaded type list is cleared before the posted values are copied in.
                this.newsinfo.typelist = "";
                // An existing article keeps its stored sortid. newsortid is captured before
                // GetModel and put back after it, so posted fields cannot move the article to
                // another sort.
                int newsortid = this.sortid;
                if (this.newsinfo.id > 0)
                {
                    newsortid = this.newsinfo.sortid;
                }
                this.newsinfo = FPRequest.GetModel<NewsInfo>(this.newsinfo);
                this.newsinfo.sortid = newsortid;
                if (isfile)
                {
                    HttpPostedFile upfile = FPRequest.Files["uploadfile"];
                    UpLoad up = new UpLoad();
                    string result = up.FileSaveAs(upfile, userid);

                    // FileSaveAs answers with JSON, where an empty error means the upload was
                    // saved and filename holds its stored path.
                    JsonData json = JsonMapper.ToObject(result);
                    if (json["error"].ToString() == "")
                    {
                        // The article's previous file is deleted from disk, when it exists, before
                        // the new path is recorded.
                        if (this.newsinfo.file != "")
                        {
                            if (System.IO.File.Exists(FPUtils.GetMapPath(this.newsinfo.file)))
                            {
                                System.IO.File.Delete(FPUtils.GetMapPath(this.newsinfo.file));
                            }
                        }
                        this.newsinfo.file = json["filename"].ToString();
                    }
                    else
                    {
                        // On an upload error nothing is saved and the type list is not loaded.
                        ShowErr(json["error"].ToString()); 
                        return;
                    }
                }

                // An id above 0 updates the existing row. Otherwise the new row gets the current
                // user as uid and the sort's channelid.
                if (this.newsinfo.id > 0)
                {
                    DbHelper.ExecuteUpdate<NewsInfo>(this.newsinfo);
                    AddMsg("更新成功！");
                }
                else
                {
                  
                    this.newsinfo.uid = userid;
                    this.newsinfo.channelid = this.sortinfo.channelid;
                    DbHelper.ExecuteInsert<NewsInfo>(this.newsinfo);
                    AddMsg("添加成功！");
                }
            }
            // Loads the types whose ids appear in the sort's types value, ordered by display
            // ascending.
            this.typelist = DbHelper.ExecuteList<TypeInfo>(DbHelper.MakeOrderBy("display", OrderBy.ASC), DbHelper.MakeAndWhere("id", WhereType.In, this.sortinfo.types));
        }

      
         

      

    }
}
