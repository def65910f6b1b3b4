/*
 * Searches published news by title. The keyword query value drives a Like filter, and matches are
 * paged with the request's pager, newest first.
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
    /// 内容资讯站内搜索频道页
    /// </summary>
    public class newssearch : BaseController
    {
	    protected List<NewsInfo> newslist = new List<NewsInfo>();
        protected string keyword = FPRequest.GetString("keyword");
        protected Pager pager = FPRequest.GetModel<Pager>();
        protected override void View()
        {
            List<SqlParam> where = new List<SqlParam>();
            // An empty keyword runs no query and leaves newslist empty.
            if (keyword != "")
            {
                where.Add(DbHelper.MakeAndWhere("status", 1));
                where.Add(DbHelper.MakeAndWhere("title", WhereType.Like, keyword));
                OrderByParam[] orderby = new OrderByParam[] { DbHelper.MakeOrderBy("postdatetime", OrderBy.DESC) };
                this.newslist = DbHelper.ExecuteList<NewsInfo>(this.pager, orderby, where.ToArray());
            }
        }

      
         

      

    }
}
