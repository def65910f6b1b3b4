/*
 * Admin page that edits the one article tied to a sort. View loads the sort and its article, and
 * the title falls back to the sort name when it is empty. On a post, the posted form fields are
 * copied onto the article and saved with an update.
 */
using System.Web;
using FangPage.Data;
using FangPage.MVC;
using FangPage.WMS;
using FangPage.WMS.Model;
using LorleVik;
using LorleVik.Model;

namespace LorleVik.Controller
{
    /// <summary>
    /// 文章内容后台管理
    /// </summary>
    public class articlemanage : AdminController
    {
        protected int sortid = FPRequest.GetInt("sortid");
	    protected SortInfo sortinfo = new SortInfo();
	    protected ArticleInfo articleinfo = new ArticleInfo();
        protected override void View()
        {
            if (this.sortid > 0)
            {
                sortinfo = SortBll.GetSortInfo(this.sortid);
            }
            this.articleinfo = DbHelper.ExecuteModel<ArticleInfo>(this.sortid);
            if (this.articleinfo.title == "")
            {
                this.articleinfo.title = this.sortinfo.name;
            }
            if (ispost)
            {
                // A loaded sortid of 0 is treated as having no stored article. The object gets the
                // requested sortid and is inserted, so the update that follows has a row to write.
                if (this.articleinfo.sortid == 0)
                {
                    this.articleinfo.sortid = this.sortid;
                    DbHelper.ExecuteInsert<ArticleInfo>(this.articleinfo);
                }
                // GetModel receives the current article, so the posted values are applied to that
                // object before ExecuteUpdate saves it.
                this.articleinfo = FPRequest.GetModel<ArticleInfo>(this.articleinfo);
                DbHelper.ExecuteUpdate<ArticleInfo>(this.articleinfo);
                AddMsg(this.sortinfo.name + "保存成功");
            }
        }

      
         

      

    }
}
