/*
 * Drives the back-office pages (articlemanage, newsadd, newsmanage, newsstatus) through Get and
 * Post, then checks both the fields a page leaves behind and the rows left in LorleVik_News and
 * LorleVik_Article. Each call passes a query string, the id of the signed-in user, an upload body
 * or null, and then form fields as name-value pairs. Rows() renders the whole news table as one
 * string, so a table state is compared in a single assertion. The expectations lean on the sample
 * data: user 1 administers, user 2 edits, and sort 3 is a child of sort 1 in channel 1. Each test
 * expects new news ids to start at 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FangPage.WMS.Model;
using LorleVik.Controller;
using LorleVik.Model;
using Xunit;

namespace LorleVik.Tests
{
    /// <summary>
    /// The back office's pages; user 1 is an administrator, user 2 an editor
    /// </summary>
    public class AdminTests : Site
    {
        /// <summary>
        /// Gives "title@sortid" entries joined by ";" in id order; for example, "a" in sort 1 and
        /// "b" in sort 2 read "a@1;b@2". An empty table gives an empty string.
        /// </summary>
        private static string Rows()
        {
            return string.Join(";", Ids().Select(id => News(id)).Select(x => x.title + "@" + x.sortid));
        }

        /// <summary>
        /// On an empty table group_concat yields NULL, which Convert.ToString turns into an empty
        /// string. Splitting that gives one empty entry, which the filter drops, so no ids come
        /// back.
        /// </summary>
        private static IEnumerable<int> Ids()
        {
            return Convert.ToString(Sql("SELECT group_concat(id) FROM (SELECT id FROM LorleVik_News ORDER BY id)")).Split(',').Where(x => x != "").Select(int.Parse);
        }

        [Fact]
        public void NobodyKnownSignedInIsRefusedAndNothingIsDone()
        {
            int id = Add(new NewsInfo { sortid = 1, title = "pending" });

            // User 0 is nobody, and user 9 does not exist, so it is refused the same way. In
            // neither case is the delete carried out, and the row stays.
            Assert.Contains("您还没有登录", Post<newsstatus>("sortid=1", 0, null, "chkid", id.ToString(), "action", "delete").Text);
            Assert.Contains("您还没有登录", Post<newsstatus>("sortid=1", 9, null, "chkid", id.ToString(), "action", "delete").Text);
            Assert.Equal("pending@1", Rows());
        }

        [Fact]
        public void ArticlemanageCreatesTheSortsArticleThenChangesIt()
        {
            // The first post creates the article of sort 2, and the second, for the same sort,
            // changes it rather than adding one.
            Run run = Post<articlemanage>("sortid=2", 2, null, "title", "About", "content", "first");
            Assert.Equal("公告保存成功", run.Field<string>("msg"));
            Post<articlemanage>("sortid=2", 2, null, "title", "About us", "content", "second");

            Assert.Equal("About us second", Sql("SELECT title || ' ' || content FROM LorleVik_Article WHERE sortid = 2"));
            // SQLite returns count(*) as a 64-bit integer, hence 1L.
            Assert.Equal(1L, Sql("SELECT count(*) FROM LorleVik_Article"));
        }

        [Fact]
        public void NewsaddOfTheEditorIsPendingAndOfTheAdministratorApproved()
        {
            // Posting typelist twice reaches the page as "1,2", because ASP.NET joins repeated
            // form values with commas; that is the typelist stored below.
            Run run = Post<newsadd>("sortid=3", 2, null, "title", "by editor", "typelist", "1", "typelist", "2");
            Assert.Equal("添加成功！", run.Field<string>("msg"));
            // Unlike the posted string, the page's typelist field is a list of TypeInfo, and here
            // it holds two.
            Assert.Equal(2, run.Field<List<TypeInfo>>("typelist").Count);
            Post<newsadd>("sortid=3", 1, null, "title", "by administrator");

            NewsInfo editors = News(1), administrators = News(2);
            // The editor's news is pending (status 0), is owned by user 2 and takes channel 1 from
            // sort 3. The administrator's news is approved at once (status 1).
            Assert.Equal("by editor 0 2 1 3 1,2", string.Join(" ", editors.title, editors.status, editors.uid, editors.channelid, editors.sortid, editors.typelist));
            Assert.Equal("by administrator 1 1", string.Join(" ", administrators.title, administrators.status, administrators.uid));
        }

        [Fact]
        public void NewsaddEditWithAnUploadReplacesTheOldFile()
        {
            // The third argument is the upload body. The stored file path is site-relative, with a
            // leading slash.
            Post<newsadd>("sortid=1", 2, "first file", "title", "report");
            string first = News(1).file;
            Run run = Post<newsadd>("id=1", 2, "second file", "title", "report 2");

            Assert.Equal("更新成功！", run.Field<string>("msg"));
            // The leading slash is trimmed because Path.Combine drops this.root when its second
            // argument is rooted.
            Assert.False(File.Exists(Path.Combine(this.root, first.TrimStart('/'))));
            Assert.Equal("second file", File.ReadAllText(Path.Combine(this.root, News(1).file.TrimStart('/'))));
            // Editing news 1 keeps its sort and adds no row.
            Assert.Equal("report 2@1", Rows());
        }

        [Fact]
        public void NewsaddErrors()
        {
            Assert.Contains("该文章不存在或已被删除", Get<newsadd>("id=9", 1).Text);
            Assert.Contains("该栏目不存在或已被删除", Get<newsadd>("sortid=9", 1).Text);
            // An upload with no content is refused. Neither it nor the two unknown ids leave any
            // row behind.
            Assert.Contains("上传的文件为空", Post<newsadd>("sortid=1", 1, "", "title", "empty file").Text);
            Assert.Equal("", Rows());
        }

        [Fact]
        public void NewsmanageOfTheEditorListsAndActsOnItsOwnNewsOnly()
        {
            int own = Add(new NewsInfo { sortid = 3, uid = 2, title = "own" });
            int other = Add(new NewsInfo { sortid = 1, uid = 3, title = "other" });

            // The editor checks both rows. Only its own is deleted, although it sits in sort 3, a
            // child of sort 1. User 3's row survives and is not listed to the editor.
            Run run = Post<newsmanage>("sortid=1", 2, null, "chkid", own + "," + other, "action", "delete");
            Assert.Empty(run.Field<List<NewsInfo>>("newslist"));
            Assert.Equal("other@1", Rows());
            // The administrator sees user 3's remaining row in the same sort.
            Assert.Single(Get<newsmanage>("sortid=1", 1).Field<List<NewsInfo>>("newslist"));
        }

        [Fact]
        public void NewsmanageCopiesMovesToTheFirstTargetCopyingToTheOthersAndDeletes()
        {
            int a = Add(new NewsInfo { sortid = 1, title = "a" });
            int b = Add(new NewsInfo { sortid = 1, title = "b" });

            // Copying adds a new row, id 3, for "a" in sort 2 and leaves the original in place.
            Post<newsmanage>("sortid=1", 1, null, "chkid", a.ToString(), "action", "copy", "targetid", "2");
            Assert.Equal("a@1;b@1;a@2", Rows());
            // With targets "3,2", row b (id 2) ends in sort 2, and a new row, id 4, holds b in
            // sort 3.
            Post<newsmanage>("sortid=1", 1, null, "chkid", b.ToString(), "action", "remove", "targetid", "3,2");
            Assert.Equal("a@1;b@2;a@2;b@3", Rows());
            // Deleting ids 1 and 2 leaves only the copies, which keep their own ids.
            Post<newsmanage>("sortid=1", 1, null, "chkid", a + "," + b, "action", "delete");
            Assert.Equal("a@2;b@3", Rows());
        }

        [Fact]
        public void NewsmanageFiltersByTypeAndShowsTheChannelsSortTree()
        {
            Add(new NewsInfo { sortid = 3, title = "picture", typelist = "1" });
            Add(new NewsInfo { sortid = 1, title = "video", typelist = "2,1" });
            Add(new NewsInfo { sortid = 1, title = "plain" });

            // Sort 1 with type 1 takes "picture" from child sort 3 and "video", whose typelist
            // names type 1 second, but not "plain". The list is sorted by title because only
            // membership is checked.
            Run run = Get<newsmanage>("sortid=1&typeid=1", 1);
            Assert.Equal("picture,video", Titles(run.Field<List<NewsInfo>>("newslist").OrderBy(x => x.title)));
            // zNodes lists the channel's sorts as tree nodes, and sort 3 appears with parent 1.
            Assert.Contains("{ id: 3, pId: 1, name: \"国内新闻\"", run.Field<string>("zNodes"));
        }

        [Fact]
        public void NewsstatusApprovesOrDeletesCheckedPendingNews()
        {
            int a = Add(new NewsInfo { sortid = 1, title = "a" });
            int b = Add(new NewsInfo { sortid = 3, title = "b" });
            int c = Add(new NewsInfo { sortid = 3, title = "c" });

            // Approving a and b leaves c as the only pending news in sorts 1 and 3, and c is what
            // the page lists after the action.
            Run run = Post<newsstatus>("sortid=1&sortlist=1,3", 1, null, "chkid", a + "," + b, "action", "status");
            Assert.Equal("c", Titles(run.Field<List<NewsInfo>>("newslist")));
            Assert.Equal(1, News(b).status);
            // Deleting c removes its row, while the approved a and b stay.
            Post<newsstatus>("sortid=1&sortlist=1,3", 1, null, "chkid", c.ToString(), "action", "delete");
            Assert.Equal("a@1;b@3", Rows());
            // An unknown sort is an error.
            Assert.Contains("该栏目不存在或已被删除", Get<newsstatus>("sortid=9", 1).Text);
        }
    }
}
