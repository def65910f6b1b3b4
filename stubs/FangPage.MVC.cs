// Stand-in for FangPage.MVC, the request and file helpers of the FangPage WMS site system,
// written from LorleVik's calls only, on System.Web.
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Web;
using FangPage.Data;

namespace FangPage.MVC
{
    /// <summary>
    /// 请求参数：表单优先，其次查询字符串
    /// </summary>
    public class FPRequest
    {
        public static HttpFileCollection Files
        {
            get { return HttpContext.Current.Request.Files; }
        }

        public static string GetString(string name)
        {
            return GetValue(name) ?? "";
        }

        private static string GetValue(string name)
        {
            HttpRequest request = HttpContext.Current.Request;
            return request.Form[name] ?? request.QueryString[name];
        }

        public static int GetInt(string name)
        {
            int value;
            return int.TryParse(GetString(name), out value) ? value : 0;
        }

        public static T GetModel<T>() where T : new()
        {
            return GetModel<T>(new T());
        }

        /// <summary>
        /// 把请求中与实体字段同名的值赋给实体
        /// </summary>
        public static T GetModel<T>(T model)
        {
            foreach (PropertyInfo p in DbHelper.Fields(typeof(T)))
            {
                string value = GetValue(p.Name);
                TypeConverter converter = TypeDescriptor.GetConverter(p.PropertyType);
                if (value != null && converter.IsValid(value))
                {
                    p.SetValue(model, converter.ConvertFromInvariantString(value));
                }
            }
            return model;
        }
    }

    public class FPUtils
    {
        public static string GetMapPath(string path)
        {
            return HttpContext.Current.Server.MapPath(path);
        }

        /// <summary>
        /// 逗号隔开的数字，非数字略去
        /// </summary>
        public static int[] SplitInt(string str)
        {
            List<int> list = new List<int>();
            foreach (string s in str.Split(','))
            {
                int value;
                if (int.TryParse(s, out value))
                {
                    list.Add(value);
                }
            }
            return list.ToArray();
        }
    }

    public class FPFile
    {
        /// <summary>
        /// 以附件形式输出文件
        /// </summary>
        public static void Download(string filepath, string filename)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlPathEncode(filename));
            response.WriteFile(filepath);
            response.End();
        }
    }
}
