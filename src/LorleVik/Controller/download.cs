/*
 * Serves a download item. View loads the NewsInfo named by the id query value and sets the sort
 * and channel from it. It then either redirects to the item's otherurl or streams its stored local
 * file. The downloads counter is raised by one and written back first, except for user id 1. A
 * missing record, an empty file path or a file absent from disk each end in ShowErr.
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
    /// 附件下载频道页
    /// </summary>
    public class download : BaseController
    {
        protected int id = FPRequest.GetInt("id");
        protected NewsInfo newsinfo = new NewsInfo();


        protected override void View()
        {
            this.newsinfo = DbHelper.ExecuteModel<NewsInfo>(id);
            if (this.newsinfo.id <= 0)
            {
                ShowErr("该下载已被删除或不存在");
            }else
            {
                this.sortid = newsinfo.sortid;
                this.sortinfo = SortBll.GetSortInfo(sortid);
                // An explicit channelid is kept, and only 0 is replaced by the sort's channel.
                if (channelid == 0)
                {
                    channelid = this.sortinfo.channelid;
                }
                // A non-empty otherurl wins over the file field. The user is sent there and the
                // local file is never checked.
                if (this.newsinfo.otherurl != "")
                {
                    if (userid != 1)
                    {
                        this.newsinfo.downloads = this.newsinfo.downloads + 1;
                        // Only the downloads column of the row with this id is set, e.g. a stored
                        // count of 7 is written as 8.
                        SqlParam[] sqlparams ={ 
             DbHelper.MakeSet("downloads",this.newsinfo.downloads), 
             DbHelper.MakeAndWhere("id",this.newsinfo.id)
               
                };
                        DbHelper.ExecuteUpdate<NewsInfo>(sqlparams);
                    }

                    Response.Redirect(this.newsinfo.otherurl);

                }
                else
                {
                    if (this.newsinfo.file == "")
                    {
                        ShowErr("对不起，该下载文件已被删除或者不存在。");
                    }
                    else
                    {
                        // GetMapPath turns the stored file path into a path on the server's disk
                        // so its existence can be checked.
                        string filename=FPUtils.GetMapPath(this.newsinfo.file);
                      
                        if (!System.IO.File.Exists(filename))
                        {
                            ShowErr("对不起，该下载文件已不存在。");
                        }
                        else{
                            // The counter is raised only once the file is confirmed on disk, so
                            // failed downloads are not counted.
                            if (userid != 1)
                            {
                                this.newsinfo.downloads = this.newsinfo.downloads + 1;
                                SqlParam[] sqlparams ={ 
             DbHelper.MakeSet("downloads",this.newsinfo.downloads), 
             DbHelper.MakeAndWhere("id",this.newsinfo.id)
               
                };
                                DbHelper.ExecuteUpdate<NewsInfo>(sqlparams);
                            }
                            FPFile.Download(filename, this.newsinfo.title);
                      
                        }
                    }
                  
                  
                   
                }
            }
          
          

          
           
        }

      
         

      

    }
}
