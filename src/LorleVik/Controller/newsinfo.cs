/*
 * Shows one news article. View loads the NewsInfo by the id query value and reports a missing one
 * with ShowErr. Otherwise it sets the inherited sortid and sortinfo from the article, and
 * channelid as well when it is still 0. The view count is raised by one and written back for every
 * user id except 1.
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
    /// 内容资讯频道页
    /// </summary>
    public class newsinfo : BaseController
    {
        protected int id = FPRequest.GetInt("id");
	    protected NewsInfo _newsinfo = new NewsInfo();
        protected override void View()
        {
            this._newsinfo = DbHelper.ExecuteModel<NewsInfo>(id);
            if (this._newsinfo.id <= 0)
            {
                ShowErr("该文章已被删除或不存在");
            }else
            {     
            sortid =this._newsinfo.sortid;
            this.sortinfo = SortBll.GetSortInfo(sortid);
                if (this.channelid == 0)
                {
                    channelid = this.sortinfo.channelid;
                }
            // Only the views column of this row is set, e.g. 41 stored views are written as 42.
            if (userid != 1)
                {
                    this._newsinfo.views = this._newsinfo.views + 1;
                    SqlParam[] sqlparams ={ 
             DbHelper.MakeSet("views",this._newsinfo.views), 
             DbHelper.MakeAndWhere("id",this._newsinfo.id)
               
                };
                    DbHelper.ExecuteUpdate<NewsInfo>(sqlparams);
                }
            }

          
           
        }

      
         

      

    }
}
