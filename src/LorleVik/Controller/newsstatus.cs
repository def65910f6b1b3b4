/*
 * Admin review page for unpublished news. View checks that the sortid query value names an
 * existing sort and applies any posted action to the checked ids. It then lists the status-0 rows
 * page by page, newest first.
 */
using System.Collections.Generic;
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
    /// 内容资讯状态管理后台功能
    /// </summary>
    public class newsstatus : AdminController
    {
        protected int sortid = FPRequest.GetInt("sortid");
        protected string sortlist = FPRequest.GetString("sortlist");
	    protected SortInfo sortinfo = new SortInfo();
	    protected List<NewsInfo> newslist = new List<NewsInfo>();
        protected Pager pager = FPRequest.GetModel<Pager>();
 
        protected override void View()
        {
            this.sortinfo = SortBll.GetSortInfo(this.sortid);
            if (this.sortinfo.id == 0)
            {
                ShowErr("对不起，该栏目不存在或已被删除。");
            }else
            {
            if (ispost)
                {
                    // chkid holds the checked ids as one string, used as an In list. The delete
                    // action removes those rows, and the status action sets their status to 1,
                    // which drops them from the list below.
                    string chkid = FPRequest.GetString("chkid");
                    if (action == "delete")
                    {
                        DbHelper.ExecuteDelete<NewsInfo>(chkid);
                    }
                    else if (action == "status")
                    {
                        SqlParam[] sqlparams ={ 
             DbHelper.MakeSet("status",1), 
             DbHelper.MakeAndWhere("id",WhereType.In,chkid)
               
                };
                        DbHelper.ExecuteUpdate<NewsInfo>(sqlparams);
                    }
                }
                // The list is built after the action, so deleted or published rows no longer
                // appear.
                List<SqlParam> where = new List<SqlParam>();
                where.Add(DbHelper.MakeAndWhere("status", 0));
                // The listing is narrowed by the sortlist query value, not by sortid. An empty
                // sortlist shows pending rows of every sort.
                if (sortlist != "")
                {
                    where.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, this.sortlist));
                }
                OrderByParam[] orderby = new OrderByParam[] { DbHelper.MakeOrderBy("postdatetime", OrderBy.DESC) };
                this.newslist = DbHelper.ExecuteList<NewsInfo>(this.pager, orderby, where.ToArray());
            }
          
           
        }

      
         

      

    }
}
