/*
 * Shows the single article page of a sort. View loads the ArticleInfo by passing the inherited
 * sortid to ExecuteModel as the key, and falls back to the name of the inherited sortinfo when
 * that article's title is empty.
 */
using System.Web;
using FangPage.Data;
using FangPage.MVC;
using FangPage.WMS;
using LorleVik;
using LorleVik.Model;

namespace LorleVik.Controller
{
    /// <summary>
    /// 文章频道页
    /// </summary>
    public class articleinfo : BaseController
    {
        
	    protected ArticleInfo _articleinfo = new ArticleInfo();
        protected override void View()
        {
          
            this._articleinfo = DbHelper.ExecuteModel<ArticleInfo>(this.sortid);
            if (this._articleinfo.title == "")
            {
                this._articleinfo.title = this.sortinfo.name;
            }
           
         
               

          
           
        }

      
         

      

    }
}
