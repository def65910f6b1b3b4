/*
 * Serves the admin page that lists the news records of one sort and its child sorts, and on a post
 * copies, moves or deletes the selected records. The sort and type ids and the pager are read from
 * the request when the controller is built. View then loads the sort, runs any posted action and
 * queries the paged list. Users without isperm see and act on only the records whose uid is their
 * own. GetSortTree is called last to build the node string for the left menu of the sort's
 * channel.
 */
#region 命名空间
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Web;
using FangPage.Data;
using FangPage.MVC;
using FangPage.WMS;
using FangPage.WMS.Model;
using LorleVik.Model;
#endregion

namespace LorleVik.Controller
{
    /// <summary>
    /// 新闻栏目管理控制器
    /// </summary>
    public class newsmanage : AdminController
    {
        /// <summary>
        /// 栏目编号
        /// </summary>
        protected int sortid=FPRequest.GetInt("sortid");

        /// <summary>
        /// 类别编号
        /// </summary>
        protected int typeid=FPRequest.GetInt("typeid");
        /// <summary>
        /// 栏目信息
        /// </summary>
        protected SortInfo sortinfo = new SortInfo();
        /// <summary>
        /// 类别信息
        /// </summary>
        protected TypeInfo typeinfo=new TypeInfo();
        /// <summary>
        /// 信息列表
        /// </summary>
        protected List<NewsInfo> newslist=new List<NewsInfo>();
        /// <summary>
        /// 分页信息
        /// </summary>
        protected Pager pager = FPRequest.GetModel<Pager>();
        /// <summary>
        /// 左侧菜单
        /// </summary>
        protected string zNodes = "";

        /// <summary>
        /// 页面视图
        /// </summary>
        protected override void View()
        {
            //当前栏目信息
            sortinfo = SortBll.GetSortInfo(sortid);
            // An id of 0 means no sort was found, so the page stops with an error before any
            // action or query runs, since everything after this depends on sortinfo.
            if (sortinfo.id == 0)
            {
                ShowErr("对不起，该栏目不存在或已被删除。");
                return;
            }
            if (ispost)
            {
                string chkid = FPRequest.GetString("chkid");
                // Without isperm, the posted ids are narrowed to those whose uid matches the
                // current user, so copy, move and delete below touch only that user's own records.
                if (!isperm)
                {
                    SqlParam[] ownparams = new SqlParam[] {
                        DbHelper.MakeAndWhere("id",WhereType.In,chkid),
                        DbHelper.MakeAndWhere("uid",userid)
                    };
                    string[] ownids = DbHelper.ExecuteList<NewsInfo>(ownparams).Select(x => x.id.ToString()).ToArray();
                    // If no ids remain, chkid becomes "0" rather than empty, so the id lists used
                    // below still hold a value.
                    chkid = ownids.Length > 0 ? string.Join(",", ownids) : "0";
                }
                string targetid = FPRequest.GetString("targetid");
                // Target sorts are loaded from the posted targetid list and limited to the current
                // sort's appid, so ids belonging to another app drop out.
                SqlParam[] sqlparams = new SqlParam[] {
					DbHelper.MakeAndWhere("appid",sortinfo.appid),
					DbHelper.MakeAndWhere("id",WhereType.In,targetid),
				};
                List<SortInfo> sortlist = DbHelper.ExecuteList<SortInfo>(sqlparams);
                if (action == "copy")
                {
                    // Copy inserts one new record for each pair of target sort and checked id, so
                    // two targets and three ids give up to six inserts, and the originals stay
                    // where they are.
                    foreach (SortInfo _sortinfo in sortlist)
                    {
                        foreach (int _id in FPUtils.SplitInt(chkid))
                        {
                            NewsInfo _newsinfo = DbHelper.ExecuteModel<NewsInfo>(_id);
                            // A loaded model with id 0 is treated as not found and skipped.
                            if (_newsinfo.id > 0)
                            {
                                _newsinfo.sortid = _sortinfo.id;
                                DbHelper.ExecuteInsert<NewsInfo>(_newsinfo);
                            }
                        }
                    }
                }
                else if (action == "remove")
                {
                    int n = 0;
                    foreach (SortInfo _sortinfo in sortlist)
                    {
                        // The first sort in sortlist receives the records through a single update
                        // of sortid, and each later sort gets inserted copies, as in copy. With
                        // targets 5 and 7 returned in that order, the records move to 5 and copies
                        // land in 7.
                        if (n == 0)
                        {
                            SqlParam[] s = new SqlParam[] { 
							DbHelper.MakeSet("sortid",_sortinfo.id),
							DbHelper.MakeAndWhere("id",WhereType.In,chkid),
						};
                            DbHelper.ExecuteUpdate<NewsInfo>(s);
                        }
                        else
                        {
                            foreach (int _id in FPUtils.SplitInt(chkid))
                            {
                                NewsInfo _newsinfo = DbHelper.ExecuteModel<NewsInfo>(_id);
                                if (_newsinfo.id > 0)
                                {
                                    _newsinfo.sortid = _sortinfo.id;
                                    DbHelper.ExecuteInsert<NewsInfo>(_newsinfo);
                                }
                            }
                        }
                        n++;
                    }
                }
                else if (action == "delete")
                {
                    // Delete uses chkid as it stands, which for users without isperm has already
                    // been narrowed to their own ids.
                    DbHelper.ExecuteDelete<NewsInfo>(chkid);
                }
            }
            // The list covers the current sort together with its child sorts, matched by sortid In
            // childsort.
            string childsort = SortBll.GetChildSorts(sortinfo);
            List<SqlParam> sqls = new List<SqlParam>();
            sqls.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, childsort));
            if (!isperm)
            {
                sqls.Add(DbHelper.MakeAndWhere("uid", userid));
            }
            if (typeid > 0)
            {
                typeinfo=DbHelper.ExecuteModel<TypeInfo>(typeid);
                // typelist is wrapped in commas before the LIKE so that only whole ids match: with
                // typeid 3, ",1,3,5," matches "%,3,%" while ",13," does not.
                sqls.Add(DbHelper.MakeAndWhere(string.Format("(','||[typelist]||',') LIKE '%,{0},%'",typeid), WhereType.Custom, ""));
            }
            OrderByParam[] orderbys = new OrderByParam[] { 
					DbHelper.MakeOrderBy("postdatetime",OrderBy.DESC)
				};
            // Records come newest first by postdatetime, and pager selects the page.
            newslist = DbHelper.ExecuteList<NewsInfo>(pager, orderbys, sqls.ToArray());
            // The menu always starts from the channel's root sorts, those with parentid 0,
            // whichever sort is shown.
            zNodes = GetSortTree(sortinfo.channelid, 0);
        }

        /// <summary>
        /// 获取栏目树菜单
        /// </summary>
        /// <param name="channelid">频道编号</param>
        /// <param name="parentid">父栏目编号</param>
        /// <returns></returns>
        private string GetSortTree(int channelid, int parentid)
        {
            // Returns the nodes under parentid as comma-joined object literals with id, pId, name,
            // open and icon, ordered by display, or an empty string when there are none.
            SqlParam[] sqlparams = new SqlParam[] {
				DbHelper.MakeAndWhere("channelid", channelid),
				DbHelper.MakeAndWhere("parentid", parentid)
			};
            OrderByParam orderby = DbHelper.MakeOrderBy("display");
            List<SortInfo> list = DbHelper.ExecuteList<SortInfo>(orderby, sqlparams);
            string _zNodes = "";
            foreach (SortInfo _sortinfo in list)
            {
                if (_zNodes != "")
                {
                    _zNodes += ",";
                }
                // A sort with subcounts above 0 gets the folders icon, and its children are
                // appended right after it by recursion, giving a flat list in depth-first order in
                // which pId links each child to its parent.
                if (_sortinfo.subcounts > 0)
                {
                    // For the icon path, webpath "/" and adminpath "admin" give
                    // "/admin/images/folders.gif"; an empty adminpath drops that folder from the
                    // path.
                    _zNodes += "{ id: " + _sortinfo.id + ", pId: " + parentid + ", name: \"" + _sortinfo.name+"\",open:true, icon: \"" + webpath + (sysconfig.adminpath == "" ? "" : sysconfig.adminpath + "/") + "images/folders.gif\" }";
                    string childzNodes = GetSortTree(channelid, _sortinfo.id);
                    // The separator is added only when the child string is non-empty, so no empty
                    // entries appear.
                    if (childzNodes != "")
                    {
                        _zNodes += "," + childzNodes;
                    }
                }
                else
                {
                    _zNodes += "{ id: " + _sortinfo.id + ", pId: " + parentid + ", name: \"" + _sortinfo.name + "\",open:true, icon: \"" + webpath + (sysconfig.adminpath == "" ? "" : sysconfig.adminpath + "/") + "images/folder.gif\" }";
                }
            }
            return _zNodes;
        }
    }
}
