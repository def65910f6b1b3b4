/*
 * Static queries that return the top num published NewsInfo rows (status 1). The sort-based
 * overloads differ in how the sort filter is built. An int sortid is expanded to the sort and its
 * child sorts through SortBll.GetChildSorts, while a string sortid is used as a comma-separated In
 * list exactly as given. Lists are ordered newest first unless an ordering is passed, and the hot
 * lists order by views instead.
 */
using System.Collections.Generic;
using System.Web;
using FangPage.Data;
using FangPage.WMS;
using FangPage.WMS.Model;
using LorleVik.Model;

namespace LorleVik
{
    /// <summary>
    /// NewsBll业务逻辑类
    /// </summary>
    public class NewsBll
    {
        #region 得到内容
        /// <summary>
        /// Same as the typeid overload with typeid 0, so child sorts are included and no type
        /// filter applies.
        /// </summary>
        public static List<NewsInfo> GetNewsList(int num, int sortid)
        {
            return GetNewsList(num, sortid, 0);
        }
        /// <summary>
        /// sortid is a comma-separated list such as "21,25,28", and no child sorts are added.
        /// </summary>
        public static List<NewsInfo> GetNewsList(int num, string sortid)
        {
            List<SqlParam> where = new List<SqlParam>();
            where.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortid));
            where.Add(DbHelper.MakeAndWhere("status", 1));
            return DbHelper.ExecuteTopList<NewsInfo>(num, new OrderByParam[] { DbHelper.MakeOrderBy("postdatetime", OrderBy.DESC) }, where.ToArray());
        }
        /// <summary>
        ///根据orderby获得一个列表，sortid是栏目ID。要得到范围sortid，用逗号隔开即可。
        ///列如：   
        ///21,25,28
        /// </summary>
        public static List<NewsInfo> GetNewsList(int num, string sortid, params OrderByParam[] orderby)
        {
            List<SqlParam> where = new List<SqlParam>();
            where.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortid));
            where.Add(DbHelper.MakeAndWhere("status", 1));
            return DbHelper.ExecuteTopList<NewsInfo>(num, orderby, where.ToArray());
        }
        public static List<NewsInfo> GetNewsList(int num, int sortid, int typeid)
        {
            // The sort is loaded by id so GetChildSorts can expand it into the id list used by the
            // In filter.
            SortInfo sinfo = DbHelper.ExecuteModel<SortInfo>(sortid);
            string sortids = SortBll.GetChildSorts(sinfo);
            List<SqlParam> where = new List<SqlParam>();
            where.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortids));
            where.Add(DbHelper.MakeAndWhere("status", 1));
            // Same whole-id match as the news list page: typeid 3 matches a typelist of "1,3" but
            // not "13".
            if (typeid > 0)
            {
                where.Add(DbHelper.MakeAndWhere(string.Format("(','||[typelist]||',') LIKE '%,{0},%'", typeid), WhereType.Custom, ""));
            }
            return DbHelper.ExecuteTopList<NewsInfo>(num, new OrderByParam[] { DbHelper.MakeOrderBy("postdatetime", OrderBy.DESC) }, where.ToArray());
        }
        /// <summary>
        ///根据channelid得到通道所有信息。
        /// </summary>
        public static List<NewsInfo> GetChannelNewsList(int num, string channelid)
        {
            // channelid may hold several comma-separated channel ids for the In filter.
            List<SqlParam> where = new List<SqlParam>();
            where.Add(DbHelper.MakeAndWhere("channelid", WhereType.In, channelid));
            where.Add(DbHelper.MakeAndWhere("status", 1));
            return DbHelper.ExecuteTopList<NewsInfo>(num, new OrderByParam[] { DbHelper.MakeOrderBy("postdatetime", OrderBy.DESC) }, where.ToArray());
        }
        /// <summary>
        /// 得到全部热门信息
        /// </summary>
        public static List<NewsInfo> GetHotNewsList(int num)
        {
            // An empty sortid removes the sort filter, giving the most viewed published rows
            // across all sorts.
            return GetHotNewsList(num, "");
        }
        public static List<NewsInfo> GetHotNewsList(int num, int sortid)
        {
            // Unlike GetNewsList(int, int), the int sortid is used alone, e.g. 12 becomes "12", so
            // child sorts are not included.
            return GetHotNewsList(num, sortid.ToString());
        }
        public static List<NewsInfo> GetHotNewsList(int num, string sortid)
        {
            List<SqlParam> where = new List<SqlParam>();
            if (sortid != "")
            {
                where.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortid));
            }
            where.Add(DbHelper.MakeAndWhere("status", 1));
            return DbHelper.ExecuteTopList<NewsInfo>(num, new OrderByParam[] { DbHelper.MakeOrderBy("views", OrderBy.DESC) }, where.ToArray());
        }
        #endregion
    }
}
