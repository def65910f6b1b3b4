/*
 * Lists published news (status 1) a page at a time, newest first, using the pager built from the
 * request. The filter narrows by channel, by a sort and its child sorts, and by content type, each
 * only when its inherited id is above 0.
 */
using System.Collections.Generic;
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
    public class newslist : BaseController
    {
	    protected List<NewsInfo> _newslist = new List<NewsInfo>();
        protected Pager pager = FPRequest.GetModel<Pager>();
       
        protected override void View()
        {
            List<SqlParam> where = new List<SqlParam>();
            where.Add(DbHelper.MakeAndWhere("status", 1));
            // channelid is ignored whenever sortid is set.
            if (channelid > 0 && sortid == 0)
            {
                where.Add(DbHelper.MakeAndWhere("channelid", channelid));
            }
            if (sortid > 0)
            {
                // GetChildSorts expands the current sort into an id list covering it and its
                // children, used as an In filter.
                string sortlist = SortBll.GetChildSorts(sortinfo);
                where.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortlist));
            }
             // typelist is a comma-separated id list, and wrapping it in commas makes the LIKE
             // match whole ids only. For example, typeid 3 matches ",1,3,5," but not ",13,".
             if (typeid > 0)
            {
                where.Add(DbHelper.MakeAndWhere(string.Format("(','||[typelist]||',') LIKE '%,{0},%'", typeid), WhereType.Custom,""));
            }
           
            OrderByParam[] orderby = new OrderByParam[] { DbHelper.MakeOrderBy("postdatetime", OrderBy.DESC) };
            this._newslist = DbHelper.ExecuteList<NewsInfo>(this.pager, orderby, where.ToArray());
        }

      
         

      

    }
}
