using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace K_FN_SERVER.Tests
{
    /// <summary>
    /// The real hosts of Program, opened once on a free loopback port against the MariaDB that
    /// test.sh started; requests are POSTed as a client would.
    /// </summary>
    public static class Server
    {
        public static readonly string Instance = Environment.GetEnvironmentVariable("KFN_DB_INSTANCE") ?? "127.0.0.1,3307";
        public static readonly string User = Environment.GetEnvironmentVariable("KFN_DB_USER") ?? "sa";
        public static readonly string Password = Environment.GetEnvironmentVariable("KFN_DB_PASSWORD") ?? "kfn-sa";
        public static readonly string Root = FindRoot();
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
        private static readonly string baseAddress = Open();

        private static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "prepare.sh"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        private static string Open()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var address = $"http://127.0.0.1:{port}/K_FN_SERVER/";
            Directory.SetCurrentDirectory(Path.Combine(Root, ".run"));   // the system folders are .run/data, as start.sh runs the server
            Program.Open(address);
            return address;
        }

        /// <summary>The DBConnection member of a request, as JSON.</summary>
        public static string Connection(bool referenceMode = false) =>
            $"\"DBConnection\":{{\"InstanceName\":\"{Instance}\",\"UserName\":\"{User}\",\"Password\":\"{Password}\",\"IsReferenceModeServer\":{(referenceMode ? "true" : "false")}}}";

        /// <summary>POSTs the JSON body to service/method; returns the ServiceStatus header and the XML reply.</summary>
        public static Reply Post(string service, string method, string json)
        {
            var response = client.PostAsync($"{baseAddress}{service}.svc/{method}", new StringContent(json, Encoding.UTF8, "application/json")).Result;
            var text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, $"{service}/{method}: {(int)response.StatusCode} {text}");
            return new Reply
            {
                Status = response.Headers.TryGetValues("ServiceStatus", out var values) ? values.Single() : null,
                Body = text.Length == 0 ? null : XElement.Parse(text),
            };
        }

        /// <summary>Runs SQL (or the files piped in) with the mariadb client on the test database.</summary>
        public static string Sql(string dataBase, string sql)
        {
            var port = Instance.Split(',').Last();
            var info = new ProcessStartInfo("bash", $"-c \"mariadb -h127.0.0.1 -P{port} -u{User} -p{Password} -N --default-character-set=utf8mb4 {dataBase}\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
                StandardOutputEncoding = Encoding.UTF8,
            };
            using (var process = Process.Start(info))
            {
                var input = new StreamWriter(process.StandardInput.BaseStream, new UTF8Encoding(false));
                input.Write(sql);
                input.Close();
                var output = process.StandardOutput.ReadToEnd();
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, error);
                return output.Trim();
            }
        }

        /// <summary>Makes project database F100_name from the template SQL of db/buken.</summary>
        public static void MakeProjectDatabase(string name)
        {
            Sql("", $"DROP DATABASE IF EXISTS `F100_{name}`; CREATE DATABASE `F100_{name}`;");
            Sql($"F100_{name}", string.Concat(Directory.GetFiles(Path.Combine(Root, "db", "buken"), "*.sql").OrderBy(f => f).Select(File.ReadAllText)));
        }

        /// <summary>The system folder of the FOLDER_TYPE name.</summary>
        public static string Folder(string type) => Path.Combine(Root, ".run", "data", type);

        /// <summary>The project's TaishoBukenInf as JSON: its registry number, name and folder (default B).</summary>
        public static string Project(string name, string folder = null) =>
            $"{{\"BUKEN_NO\":{Sql("ＦＮ基本情報", $"SELECT COALESCE(MAX(BUKEN_NO), 0) FROM MST_BUKEN_KANRI WHERE BUKEN_NM = '{name}'")},\"BUKEN_NM\":\"{name}\",\"BUKEN_FOLDER\":\"{folder ?? Folder("B")}\"}}";

        /// <summary>Removes what an earlier run left of project name: its database, files and registry row.</summary>
        public static void DropProject(string name)
        {
            Sql("", $"DROP DATABASE IF EXISTS `F100_{name}`; DELETE FROM `ＦＮ基本情報`.MST_BUKEN_KANRI WHERE BUKEN_NM = '{name}';");
            foreach (var file in Directory.GetFiles(Folder(""), $"F100_{name}.?df", SearchOption.AllDirectories)) File.Delete(file);
        }

        /// <summary>POSTs the body (JSON members after DBConnection) to Z010_BukenUtility.method.</summary>
        public static Reply BukenUtility(string method, string body, bool referenceMode = false) => Post("Z010_BukenUtility", method, $"{{{Connection(referenceMode)},{body}}}");

        /// <summary>The names of the entries of a zip.</summary>
        public static string[] Entries(byte[] zip) => new System.IO.Compression.ZipArchive(new MemoryStream(zip)).Entries.Select(e => e.Name).ToArray();

        /// <summary>Creates project name from the template (CreateBukenDB) in folder (default B).</summary>
        public static void CreateProject(string name, string folder = null)
        {
            DropProject(name);
            Assert.Equal("Z010_CREATE_BUKEN_DB.OK", Post("Z010_BukenUtility", "CreateBukenDB",
                $"{{{Connection()},\"TaishoBukenInf\":{Project(name, folder)}}}").Status);
        }
    }

    public class Reply
    {
        public string Status;
        public XElement Body;

        /// <summary>The values of the named elements anywhere in the reply.</summary>
        public string[] Values(string name) => Body.Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).ToArray();
    }
}
