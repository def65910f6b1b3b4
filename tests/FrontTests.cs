/*
 * Runs the public pages (newslist, newsinfo, newssearch, mediainfo, download, articleinfo),
 * anonymously or as a given user, and checks the fields they expose, the response they write and
 * the counters they raise in LorleVik_News. News is added with Add and read back with News. Titles
 * joins a list's titles with commas, so order is asserted along with content. The tests expect
 * lists to hold only approved news (status 1), newest first, with a sort taking in its child
 * sorts. They rely on sort 3 being a child of sort 1 in channel 1.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FangPage.Data;
using LorleVik.Controller;
using LorleVik.Model;
using Xunit;

namespace LorleVik.Tests
{
    /// <summary>
    /// The public site's pages
    /// </summary>
    public class FrontTests : Site
    {
        [Fact]
        public void NewslistOfASortTakesItsChildSortsApprovedOnlyNewestFirstPaged()
        {
            // Only "old" is dated a day back, so "child" comes before it. "pending" (status 0) and
            // "other" (sort 2) must stay out.
            Add(new NewsInfo { sortid = 1, title = "old", status = 1, postdatetime = DbUtils.GetDateTime().AddDays(-1) });
            Add(new NewsInfo { sortid = 3, title = "child", status = 1 });
            Add(new NewsInfo { sortid = 1, title = "pending", status = 0 });
            Add(new NewsInfo { sortid = 2, title = "other", status = 1 });

            Assert.Equal("child,old", Titles(Get<newslist>("sortid=1").Field<List<NewsInfo>>("_newslist")));
            // A page size of one makes page 2 hold the second-newest item, while pager.total still
            // counts both matches.
            Run page2 = Get<newslist>("sortid=1&pagesize=1&pageindex=2");
            Assert.Equal("old", Titles(page2.Field<List<NewsInfo>>("_newslist")));
            Assert.Equal(2, page2.Field<Pager>("pager").total);
        }

        [Fact]
        public void NewslistOfAChannelAndOfAType()
        {
            Add(new NewsInfo { sortid = 1, channelid = 1, title = "picture", status = 1, typelist = "1", postdatetime = DbUtils.GetDateTime().AddDays(-1) });
            Add(new NewsInfo { sortid = 2, channelid = 1, title = "video", status = 1, typelist = "2" });
            Add(new NewsInfo { sortid = 4, channelid = 2, title = "elsewhere", status = 1, typelist = "2" });

            // Channel 1 covers sorts 1 and 2 here but not sort 4 of channel 2. "video" comes first
            // because it is newer.
            Assert.Equal("video,picture", Titles(Get<newslist>("channelid=1").Field<List<NewsInfo>>("_newslist")));
            // Adding type 2 keeps only the channel's news whose typelist names that type.
            Assert.Equal("video", Titles(Get<newslist>("channelid=1&typeid=2").Field<List<NewsInfo>>("_newslist")));
        }

        [Fact]
        public void NewsinfoCountsAViewButNotUser1s()
        {
            int id = Add(new NewsInfo { sortid = 3, title = "news", status = 1, views = 4 });

            // User 2 reading the news raises views from 4 to 5. The page's channelid comes from
            // sort 3, which is in channel 1.
            Run run = Get<newsinfo>("id=" + id, 2);
            Assert.Equal("news", run.Field<NewsInfo>("_newsinfo").title);
            Assert.Equal(1, run.Field<int>("channelid"));
            Assert.Equal(5, News(id).views);
            // A read by user 1 leaves views at 5.
            Get<newsinfo>("id=" + id, 1);
            Assert.Equal(5, News(id).views);
        }

        [Fact]
        public void UnknownIdIsAnError()
        {
            // Id 9 names no news, so each page shows its error text instead of its view.
            Assert.Contains("该文章已被删除或不存在", Get<newsinfo>("id=9").Text);
            Assert.Contains("该文章已被删除或不存在", Get<mediainfo>("id=9").Text);
            Assert.Contains("该下载已被删除或不存在", Get<download>("id=9").Text);
        }

        [Fact]
        public void NewssearchFindsApprovedTitlesAndNothingWithoutKeyword()
        {
            Add(new NewsInfo { sortid = 1, title = "the harbour opens", status = 1 });
            Add(new NewsInfo { sortid = 1, title = "harbour plans", status = 0 });
            Add(new NewsInfo { sortid = 2, title = "weather", status = 1 });

            // Only the approved title containing the keyword matches: "harbour plans" is pending,
            // and "weather" lacks the word.
            Assert.Equal("the harbour opens", Titles(Get<newssearch>("keyword=harbour").Field<List<NewsInfo>>("newslist")));
            // An empty keyword gives an empty list, not every news item.
            Assert.Empty(Get<newssearch>("keyword=").Field<List<NewsInfo>>("newslist"));
        }

        [Fact]
        public void MediainfoPlaysTheFirstEmbedAndRemovesThemAll()
        {
            int id = Add(new NewsInfo { sortid = 1, title = "video", status = 1,
                content = "<p>intro</p><embed src=\"/v/a.flv\" width=\"640\" height=\"360\"><embed src=\"/v/b.swf\">" });

            // address, width and height come from the first embed, yet both embeds are stripped
            // from the content.
            Run run = Get<mediainfo>("id=" + id);
            Assert.Equal("/v/a.flv", run.Field<string>("address"));
            Assert.Equal("640x360", run.Field<string>("width") + "x" + run.Field<string>("height"));
            Assert.Equal("<p>intro</p>", run.Field<NewsInfo>("newsinfo").content);
            // Showing the media counts a view, from 0 to 1.
            Assert.Equal(1, News(id).views);
        }

        [Fact]
        public void DownloadRedirectsToOtherurlOrSendsTheFileCountingEach()
        {
            int linked = Add(new NewsInfo { sortid = 1, title = "linked", otherurl = "http://example.org/a.zip" });
            int uploaded = Add(new NewsInfo { sortid = 1, title = "report", file = "/upload/2/report.txt" });
            Directory.CreateDirectory(Path.Combine(this.root, "upload/2"));
            File.WriteAllText(Path.Combine(this.root, "upload/2/report.txt"), "the report");

            // News with otherurl gets a 302 to that address. News with a file gets the file's
            // bytes as an attachment named after the title, not after the stored file name.
            Run redirect = Get<download>("id=" + linked);
            Assert.Equal(302, redirect.status);
            Assert.Equal("http://example.org/a.zip", redirect.headers["Location"]);
            Run run = Get<download>("id=" + uploaded);
            Assert.Equal("the report", run.Text);
            Assert.Equal("attachment; filename=report", run.headers["Content-Disposition"]);
            // Each way counts one download.
            Assert.Equal(1, News(linked).downloads);
            Assert.Equal(1, News(uploaded).downloads);
        }

        [Fact]
        public void DownloadWithoutFileOrWithItsFileGoneIsAnError()
        {
            int nofile = Add(new NewsInfo { sortid = 1, title = "empty" });
            int gone = Add(new NewsInfo { sortid = 1, title = "gone", file = "/upload/2/gone.txt" });

            // A missing file path and a path whose file is gone give different errors, and the
            // failed download is not counted.
            Assert.Contains("该下载文件已被删除或者不存在", Get<download>("id=" + nofile).Text);
            Assert.Contains("该下载文件已不存在", Get<download>("id=" + gone).Text);
            Assert.Equal(0, News(gone).downloads);
        }

        [Fact]
        public void ArticleinfoShowsTheSortsArticleOrItsName()
        {
            Sql("INSERT INTO LorleVik_Article (sortid, title, content) VALUES (2, 'About us', 'text')");

            // Sort 2 has an article, so its title is shown. Sort 1 has none, so the title shown is
            // the sort's name.
            Assert.Equal("About us", Get<articleinfo>("sortid=2").Field<ArticleInfo>("_articleinfo").title);
            Assert.Equal("新闻", Get<articleinfo>("sortid=1").Field<ArticleInfo>("_articleinfo").title);
        }
    }
}
