/*
 * Shows a video article. View loads the NewsInfo by id, raises its view count except for user id
 * 1, and runs its HTML content through ExMedia. ExMedia copies the src, width and height of the
 * first embed element into the address, width and height fields the page uses. It also strips
 * every embed from the content that is then displayed.
 */
using System.Collections.Generic;
using System.Web;
using FangPage.Data;
using FangPage.MVC;
using FangPage.WMS;
using System.IO;
using HtmlAgilityPack;//需要引入HtmlAgilityPack.dll动态链接库
using LorleVik;
using LorleVik.Model;

namespace LorleVik.Controller
{
    /// <summary>
    /// 视频频道页
    /// </summary>
    public class mediainfo : BaseController
    {
        protected int id = FPRequest.GetInt("id");
        protected NewsInfo newsinfo = new NewsInfo();
        protected string address = "";
        /// <summary>
        /// These defaults of 550 by 400 stay in place when no article is found. Otherwise ExMedia
        /// resets them on each call.
        /// </summary>
        protected string width = "550";
        protected string height = "400";
        protected override void View()
        {
            this.newsinfo = DbHelper.ExecuteModel<NewsInfo>(id);
            if (this.newsinfo.id <= 0)
            {
                ShowErr("该文章已被删除或不存在");
            }else
            {     
            sortid =this.newsinfo.sortid;
            this.sortinfo = SortBll.GetSortInfo(sortid);
               
            if (userid != 1)
                {
                    this.newsinfo.views = this.newsinfo.views + 1;
                    SqlParam[] sqlparams ={ 
             DbHelper.MakeSet("views",this.newsinfo.views), 
             DbHelper.MakeAndWhere("id",this.newsinfo.id)
               
                };
                    DbHelper.ExecuteUpdate<NewsInfo>(sqlparams);
                }

            // The content is replaced by the embed-free HTML, and the out values overwrite
            // address, width and height.
            this.newsinfo.content= ExMedia(this.newsinfo.content, out address, out  width, out  height);
            }
		

          
           
        }
	    /// <summary>
	    /// Parses content with HtmlAgilityPack and selects embed elements that carry a src
	    /// attribute. For example, two embeds where the first has width 640 and no height give
	    /// address set to the first src, width "640" and height "400", and both embeds are removed
	    /// from the returned HTML.
	    /// </summary>
	    protected string ExMedia(string content, out string address, out string width, out string height)
		{
			HtmlDocument htmlDocument = new HtmlDocument();
			htmlDocument.LoadHtml(content);
			HtmlNodeCollection htmlNodeCollection = htmlDocument.DocumentNode.SelectNodes("//embed[@src]");
			address = "";
            width = "550";
            height = "400";
			// SelectNodes yields null rather than an empty collection when nothing matches, so
			// content without an embed keeps the default out values.
			if (htmlNodeCollection != null)
			{
				foreach (HtmlNode current in htmlNodeCollection)
				{
					// Only the first embed fills the out values, but every embed is still removed.
					if (address == "")
					{
						address = current.Attributes["src"].Value;
                        if (current.Attributes["width"] != null)
                        {
                            width = current.Attributes["width"].Value;
                        }
                        if (current.Attributes["height"] != null)
                        {
                            height = current.Attributes["height"].Value;
                        }
					}
					current.Remove();
				}
			}
			return htmlDocument.DocumentNode.InnerHtml;
		}
        /// <summary>
        /// Exact, case-sensitive match on the extension including its dot: "a.flv" gives true,
        /// while "a.FLV" and "a.mp4" give false.
        /// </summary>
        protected bool isflv(string filepath)
		{
			return Path.GetExtension(filepath) == ".flv";
		}
      
         

      

    }
}
