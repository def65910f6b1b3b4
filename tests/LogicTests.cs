/*
 * Calls NewsBll and ArticleBll directly, without a page, and checks which news they return and in
 * what order. Entries are dated days apart so that newest-first order shows in the titles that
 * Titles joins. Each test also adds news that a list must skip, such as pending news (status 0) or
 * news of another sort.
 */
using System;
using System.Linq;
using LorleVik.Model;
using Xunit;

namespace LorleVik.Tests
{
    /// <summary>
    /// The list calls of NewsBll and ArticleBll that views make
    /// </summary>
    public class LogicTests : Site
    {
        [Fact]
        public void LatestNewsOfASortTakesItsChildSortsApprovedOnlyNewestFirst()
        {
            Add(new NewsInfo { sortid = 1, title = "old", status = 1, postdatetime = DateTime.Now.AddDays(-2) });
            Add(new NewsInfo { sortid = 3, title = "child", status = 1, postdatetime = DateTime.Now.AddDays(-1) });
            Add(new NewsInfo { sortid = 1, title = "new", status = 1 });
            Add(new NewsInfo { sortid = 1, title = "pending", status = 0 });
            Add(new NewsInfo { sortid = 2, title = "other", status = 1 });

            // Sort 1 takes in child sort 3 and drops both pending news and sort 2 news. A count of
            // 2 keeps the two newest.
            Assert.Equal("new,child,old", Titles(NewsBll.GetNewsList(10, 1)));
            Assert.Equal("new,child", Titles(NewsBll.GetNewsList(2, 1)));
        }

        [Fact]
        public void LatestNewsOfAType()
        {
            Add(new NewsInfo { sortid = 1, title = "picture", status = 1, typelist = "1" });
            Add(new NewsInfo { sortid = 3, title = "both", status = 1, typelist = "2,1" });
            Add(new NewsInfo { sortid = 1, title = "video", status = 1, typelist = "2" });

            // Type 1 also matches "both" in sort 3, whose typelist names it second. The result is
            // sorted by title because only membership is checked.
            Assert.Equal("both,picture", Titles(NewsBll.GetNewsList(10, 1, 1).OrderBy(x => x.title)));
        }

        [Fact]
        public void HotNewsIsTheMostViewedOfAllSortsOrOfTheListedOnes()
        {
            Add(new NewsInfo { sortid = 1, title = "read", status = 1, views = 5 });
            Add(new NewsInfo { sortid = 2, title = "most read", status = 1, views = 9 });
            Add(new NewsInfo { sortid = 1, title = "unread", status = 1, views = 1 });
            Add(new NewsInfo { sortid = 2, title = "pending", status = 0, views = 99 });

            // Without a sort, this gives the two most viewed approved news of any sort, with 9 and
            // then 5 views. The pending one with 99 is skipped.
            Assert.Equal("most read,read", Titles(NewsBll.GetHotNewsList(2)));
            // Limited to sort 1, the order is 5 and then 1 views.
            Assert.Equal("read,unread", Titles(NewsBll.GetHotNewsList(10, 1)));
        }

        [Fact]
        public void ArticleOfASort()
        {
            Sql("INSERT INTO LorleVik_Article (sortid, title, content) VALUES (2, 'About', 'text')");

            Assert.Equal("text", ArticleBll.GetArticleInfo(2).content);
            // Sort 1 has no article, so an empty one comes back.
            Assert.Equal("", ArticleBll.GetArticleInfo(1).title);
        }
    }
}
