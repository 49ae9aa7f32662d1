/*
 * Starts the web site once for all tests in the site collection and gives them ways to reach it.
 * These are HTTP clients, a form poster that keeps the page's hidden fields, and direct SQLite
 * access to the site's database file. The constructor finds the start script by walking up from
 * the test binaries. It runs the script with a private database path in EVRETIX_DB and waits until
 * the list page answers. Dispose stops the process tree and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;
using Xunit;

namespace EvreTix.Tests
{
    /// <summary>
    /// The site as ./start serves it, on port 8181 and a database file of the tests' own.
    /// </summary>
    public class Site : IDisposable
    {
        public const string Root = "http://127.0.0.1:8181/manage/";
        /// <summary>
        /// A new GUID per fixture gives each run its own database file in the temp folder.
        /// </summary>
        readonly string db = Path.Combine(Path.GetTempPath(), "evretix-test-" + Guid.NewGuid() + ".db");
        readonly Process host;

        public Site()
        {
            string repo = AppContext.BaseDirectory;
            // Walks up through parent folders until one holds the start script. TrimEnd makes
            // GetDirectoryName drop the last folder even when the path ends in a slash.
            while (!File.Exists(Path.Combine(repo, "start")))
            {
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            }
            var start = new ProcessStartInfo("bash", new[] { Path.Combine(repo, "start"), "8181" });
            start.Environment["EVRETIX_DB"] = db;
            host = Process.Start(start);
            // Checks once a second and gives up after about three minutes.
            for (int i = 0; !Answers(); i++)
            {
                if (i == 180) throw new TimeoutException("the site did not start");
                Thread.Sleep(1000);
            }
        }

        static bool Answers()
        {
            try
            {
                // the list needs no sign-in, and its first read makes the tables
                using var client = new HttpClient();
                return client.GetAsync(Root + "AddCRM/CustomerList.aspx").Result.IsSuccessStatusCode;
            }
            catch (AggregateException)
            {
                return false;
            }
        }

        public HttpClient Client()
        {
            // Each client has its own cookie container, so a sign-in stays with the client that
            // made it, and a new client is anonymous.
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        }

        public HttpClient SignedIn()
        {
            HttpClient client = Client();
            // The login response is thrown away; what matters is the cookie the client keeps.
            Post(client, Root + "Login.aspx", ("TxtUserName", "admin"), ("TxtPassword", "admin888"), ("BtnLogin", "登录"));
            return client;
        }

        /// <summary>
        /// Posts the page at url back, as its form would, with these fields beside its hidden ones.
        /// </summary>
        public static string Post(HttpClient client, string url, params (string, string)[] fields)
        {
            string page = client.GetStringAsync(url).Result;
            // Collects the page's hidden double-underscore fields, such as the view state, by
            // name. The given fields then go on top, and a field with the same name replaces the
            // earlier value.
            var form = Regex.Matches(page, "type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            foreach (var (name, value) in fields) form[name] = value;
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        public object Query(string sql)
        {
            using var conn = new SqliteConnection("Data Source=" + db);
            conn.Open();
            using var cmd = new SqliteCommand(sql, conn);
            // For a batch, the value comes from the statement that returns rows, which AddClient's
            // closing SELECT depends on.
            return cmd.ExecuteScalar();
        }

        public void Clear()
        {
            // Empties the three client tables. They must already exist, which the list read in
            // Answers ensures before any test runs.
            Query("DELETE FROM Client_Basic; DELETE FROM Client_Enterprise; DELETE FROM Client_Penson");
        }

        /// <summary>
        /// A client typed straight into the database; its Flow.
        /// </summary>
        public long AddClient(string name, string type)
        {
            // Doubling single quotes keeps names such as O'Neil inside the SQL string. The code
            // stored is the name with a C- prefix.
            string quoted = name.Replace("'", "''");
            // last_insert_rowid comes back as a SQLite integer, which arrives here as a long.
            return (long)Query("INSERT INTO Client_Basic (Code, P_name, Client_Type, Add_Name, Add_Date) VALUES ('C-" + quoted + "', '" + quoted
                + "', '" + type + "', 'admin', '2026-01-02 00:00:00'); SELECT last_insert_rowid()");
        }

        public void Dispose()
        {
            // Kill(true) also stops the child processes the bash script started. Clearing the
            // pools then leaves no open connection on the file before it is deleted.
            host.Kill(true);
            host.WaitForExit();
            SqliteConnection.ClearAllPools();
            File.Delete(db);
        }
    }

    /// <summary>
    /// Ties Site to the "site" collection: xUnit builds one Site for all classes marked with it and
    /// disposes it after the last test.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
