using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace VALVIDEX.Tests
{
    /// <summary>
    /// 用新的数据库在空闲端口上启动 ./run.sh，测试结束时停止
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public readonly string BaseUrl;
        public readonly string DataBase;
        public readonly Browser Admin;
        readonly Process oSite;

        public SiteFixture()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            DataBase = Path.Combine(Path.GetTempPath(), "valvidex-test-" + port + ".db");
            File.Delete(DataBase);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            ProcessStartInfo start = new ProcessStartInfo("bash", "run.sh") { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["PORT"] = port.ToString();
            start.EnvironmentVariables["VALVIDEX_DB"] = DataBase;
            oSite = Process.Start(start);
            oSite.OutputDataReceived += (s, e) => { };
            oSite.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("[site] " + e.Data); };
            oSite.BeginOutputReadLine();
            oSite.BeginErrorReadLine();
            DateTime until = DateTime.Now.AddMinutes(3);
            while (true)
            {
                try
                {
                    if (new Browser(BaseUrl).Get("Logon.aspx").Contains("Form1")) break;
                }
                catch (Exception) { }
                if (DateTime.Now > until || oSite.HasExited) throw new Exception("the site did not start");
                Thread.Sleep(1000);
            }
            Admin = Logon("admin", "admin");
        }

        /// <summary>
        /// 新的浏览器用这个登录名和密码登录，返回该浏览器
        /// </summary>
        public Browser Logon(string name, string pass)
        {
            Browser browser = new Browser(BaseUrl);
            string html = browser.Post("Logon.aspx", "Logon", "Name", name, "Pass", pass);
            Assert.Contains("Default_DesktopAmity.aspx", browser.LastUrl);
            return browser;
        }

        /// <summary>
        /// 直接在测试数据库上执行 SQL，返回第一行第一列
        /// </summary>
        public object Sql(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + DataBase + ";Version=3;"))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand("PRAGMA busy_timeout=10000;", connection)) command.ExecuteNonQuery();
                using (SqliteCommand command = new SqliteCommand(sql, connection)) return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + oSite.Id).WaitForExit();
            oSite.WaitForExit(20000);
            File.Delete(DataBase);
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
