/*
 * Sets up page tests: each fixture gets its own temporary web root, points the AppDomain's
 * application path and DataDirectory at it, and builds a SQLite database there from two schema
 * scripts. Get and Post build a Run, a SimpleWorkerRequest subclass, and call Start, which runs
 * the page through ASP.NET and keeps the status, headers and body it sends. Field then reads
 * private page state. Tests run one at a time because the root is stored in AppDomain-wide data
 * and HttpContext.Current, which parallel fixtures would overwrite.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using FangPage.Data;
using LorleVik.Model;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorleVik.Tests
{
    /// <summary>
    /// Each test gets a web root of its own holding a fresh database made from the schema files,
    /// and runs pages through ASP.NET's own request cycle.
    /// </summary>
    public abstract class Site : IDisposable
    {
        protected readonly string root = Path.Combine(Path.GetTempPath(), "lorlevik-" + Guid.NewGuid().ToString("N"));

        protected Site()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary's directory until it reaches the folder holding
            // LorleVik.csproj. TrimEnd('/') makes GetDirectoryName drop the last folder instead of
            // just a trailing slash.
            while (!File.Exists(Path.Combine(repo, "LorleVik.csproj")))
            {
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            }
            Directory.CreateDirectory(this.root);
            // These AppDomain keys are where the hosting runtime reads the application's physical
            // and virtual root, so requests resolve inside the temporary directory.
            AppDomain.CurrentDomain.SetData(".appPath", this.root + "/");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData("DataDirectory", this.root);
            // Both scripts run as one command on the first connection, which creates lorlevik.db
            // in the fresh root.
            Sql(File.ReadAllText(Path.Combine(repo, "src/LorleVik/lorlevik.sql")) + File.ReadAllText(Path.Combine(repo, "stubs/fangpage.sql")));
        }

        public void Dispose()
        {
            // Recursive delete removes the database and anything pages wrote under the root.
            Directory.Delete(this.root, true);
        }

        protected static object Sql(string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=|DataDirectory|lorlevik.db"))
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                conn.Open();
                // Each call opens a new connection. ExecuteScalar returns the first column of the
                // first row, or null when the statement yields no rows.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Inserts the news item; its id
        /// </summary>
        protected static int Add(NewsInfo newsinfo)
        {
            DbHelper.ExecuteInsert(newsinfo);
            // The id is taken as max(id) after the insert, which holds because tests never insert
            // concurrently.
            return Convert.ToInt32(Sql("SELECT max(id) FROM LorleVik_News"));
        }

        protected static string Titles(System.Collections.Generic.IEnumerable<NewsInfo> list)
        {
            return string.Join(",", list.Select(x => x.title));
        }

        protected static NewsInfo News(int id)
        {
            return DbHelper.ExecuteModel<NewsInfo>(id);
        }

        /// <summary>
        /// GET of the page with the query, signed in as user (0: nobody)
        /// </summary>
        protected Run Get<T>(string query, int user = 0) where T : Page, new()
        {
            // A GET sends no content type and an empty body.
            return new Run(this.root, "GET", query, user, null, new byte[0]).Start<T>();
        }

        /// <summary>
        /// Multipart POST of the form's name/value pairs, with uploadfile holding file when file is not null
        /// </summary>
        protected Run Post<T>(string query, int user, string file, params string[] form) where T : Page, new()
        {
            StringBuilder body = new StringBuilder();
            // form alternates name and value, so it needs an even length. For example, ("title",
            // "x") gives one part named title with value x, followed by the closing --b--
            // boundary.
            for (int i = 0; i < form.Length; i += 2)
            {
                body.Append("--b\r\nContent-Disposition: form-data; name=\"" + form[i] + "\"\r\n\r\n" + form[i + 1] + "\r\n");
            }
            if (file != null)
            {
                body.Append("--b\r\nContent-Disposition: form-data; name=\"uploadfile\"; filename=\"a.txt\"\r\nContent-Type: text/plain\r\n\r\n" + file + "\r\n");
            }
            body.Append("--b--\r\n");
            return new Run(this.root, "POST", query, user, "multipart/form-data; boundary=b", Encoding.UTF8.GetBytes(body.ToString())).Start<T>();
        }
    }

    /// <summary>
    /// One request to a page: what the page set and what it sent back
    /// </summary>
    public class Run : SimpleWorkerRequest
    {
        private readonly string root, verb, cookie, contenttype;
        private readonly byte[] body;
        public Page page;
        public int status = 200;
        public NameValueCollection headers = new NameValueCollection();
        public MemoryStream output = new MemoryStream();

        /// <summary>
        /// Output goes to TextWriter.Null because the response is captured by the overrides below,
        /// not by the base writer.
        /// </summary>
        public Run(string root, string verb, string query, int user, string contenttype, byte[] body) : base("page.aspx", query, TextWriter.Null)
        {
            this.root = root;
            this.verb = verb;
            // A user of 0 or less sends no cookie, so the request is anonymous.
            this.cookie = user > 0 ? "userid=" + user : null;
            this.contenttype = contenttype;
            this.body = body;
        }

        public Run Start<T>() where T : Page, new()
        {
            // Current is set first so that code reading HttpContext.Current during the page's run
            // sees this request.
            HttpContext.Current = new HttpContext(this);
            this.page = new T();
            ((IHttpHandler)this.page).ProcessRequest(HttpContext.Current);
            // Flush pushes any buffered response through SendResponseFromMemory into output.
            HttpContext.Current.Response.Flush();
            return this;
        }

        public V Field<V>(string name)
        {
            // Looks up a non-public instance field on the page's runtime type by its exact name
            // and casts it to V.
            return (V)this.page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.page);
        }

        public string Text
        {
            get { return Encoding.UTF8.GetString(this.output.ToArray()); }
        }

        public override string GetHttpVerbName() { return this.verb; }
        public override string MapPath(string path) { return Path.Combine(this.root, path.TrimStart('/')); }
        public override byte[] GetPreloadedEntityBody() { return this.body; }
        /// <summary>
        /// Declaring the whole body preloaded means the runtime takes it from
        /// GetPreloadedEntityBody instead of reading more.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override void SendStatus(int statusCode, string statusDescription) { this.status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { this.headers[GetKnownResponseHeaderName(index)] = value; }
        public override void SendUnknownResponseHeader(string name, string value) { this.headers[name] = value; }
        public override void SendResponseFromMemory(byte[] data, int length) { this.output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            byte[] data = File.ReadAllBytes(filename);
            // A negative length means the rest of the file: offset 10 in a 100-byte file writes 90
            // bytes.
            this.output.Write(data, (int)offset, length < 0 ? data.Length - (int)offset : (int)length);
        }

        public override string GetKnownRequestHeader(int index)
        {
            switch (index)
            {
                case HeaderCookie: return this.cookie;
                case HeaderContentType: return this.contenttype;
                // Content length comes from the body, so a GET reports "0".
                case HeaderContentLength: return this.body.Length.ToString();
                default: return null;
            }
        }
    }
}
