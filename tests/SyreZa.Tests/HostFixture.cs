using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// Starts what the README's start command starts: the SQL Server stand-in (over the PostgreSQL
    /// that .ci/run starts) with the schema in db/, the geocoding stand-in, and the program under Mono; then calls the
    /// services over HTTP with the request headers a signed-in client sends.
    /// </summary>
    public sealed class HostFixture : IDisposable
    {
        public const string BaseUrl = "http://localhost:8080/";
        public const int SqlPort = 14330;
        public const int GeocodePort = 8091;
        public const string Display = ":99";

        private readonly Process m_SqlServer;
        private readonly Process m_Geocode;
        private readonly Process m_Display;
        private readonly Process m_Program;
        private readonly HttpClient m_Client = new HttpClient { Timeout = TimeSpan.FromMinutes(2) };

        public readonly string Root;

        public HostFixture()
        {
            Root = FindRoot();
            // A process left from an earlier run on one of these ports would answer in place of this run's own.
            foreach (int port in new[] { SqlPort, GeocodePort, 8080 })
                Assert.False(PortAnswers(port), "port " + port + " is held by another process");
            // Each run starts from an empty database: the stand-in creates the schema from db/.
            Run("psql", "-h 127.0.0.1 -U syreza -d postgres -q -c \"DROP DATABASE IF EXISTS syreza_test WITH (FORCE)\" -c \"CREATE DATABASE syreza_test\"");
            string pg = "Host=127.0.0.1;Port=5432;Username=syreza;Password=syreza;Database=syreza_test";
            // The schema and a new installation's rows, then the test company, its user and their rows.
            string scripts = string.Join(" ", Directory.GetFiles(Path.Combine(Root, "db"), "*.sql").OrderBy(f => f)
                .Concat(Directory.GetFiles(Path.Combine(Root, "tests/SyreZa.Tests/Seed"), "*.sql").OrderBy(f => f))
                .Select(f => "--script \"" + f + "\""));
            m_SqlServer = Start("dotnet", "\"" + Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll") + "\" --port " + SqlPort + " --pg \"" + pg + "\" " + scripts, Root);
            WaitForPort(SqlPort);

            // Reverse geocoding for field-staff tracking: the stand-in at the App.config setting GoogleGeocodeURL.
            m_Geocode = Start("dotnet", "\"" + Path.Combine(Root, "stubs/Geocode/bin/Debug/net10.0/GeocodeStandIn.dll") + "\" --port " + GeocodePort, Root);
            WaitForPort(GeocodePort);

            // The program caches settings in Redis under its instance prefix: a new database starts with none.
            Run("bash", "-c \"redis-cli --scan --pattern 'SyreZa|*' | xargs -r -d '\\n' redis-cli DEL\"");
            // The sign-in service records sessions in Redis; the test user signs in here.
            string sessions = JsonConvert.SerializeObject(new[] { new { SessionID = Headers.SessionID, UserID = Headers.UserID, UserName = "admin", CompanyID = Headers.CompanyID, DBName = Headers.DBName, LogInTime = DateTime.Now, LastUsageTime = DateTime.Now } });
            Run("redis-cli", "SET \"SyreZa|AllSession\" \"" + sessions.Replace("\"", "\\\"") + "\"");

            // The report exports lay their grids out on a Windows Forms form, which Mono draws on an X display.
            m_Display = Start("Xvfb", Display + " -nolisten tcp", Root);

            string bin = Path.Combine(Root, "src/bin/Debug/net48");
            m_Program = Start("mono", "\"" + Path.Combine(bin, "SyreZa.exe") + "\"", bin);
            WaitFor(() => m_Client.GetAsync(BaseUrl + "FWConfigurationService.svc/GetAllCompanyList").Result.Dispose());
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "SyreZa.csproj")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            return dir;
        }

        /// <summary>Runs a one-shot command to its end and gives its output (psql's password is the test database's).</summary>
        private static string Run(string file, string args)
        {
            var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["PGPASSWORD"] = "syreza";
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>The first value the query gives in the test database.</summary>
        public static string Scalar(string sql)
        {
            return Run("psql", "-h 127.0.0.1 -U syreza -d syreza_test -tAc \"" + sql + "\"").Split('\n')[0].Trim();
        }

        private static bool PortAnswers(int port)
        {
            try { using (var c = new System.Net.Sockets.TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
            catch (System.Net.Sockets.SocketException) { return false; }
        }

        private static void WaitForPort(int port)
        {
            WaitFor(() => { using (var c = new System.Net.Sockets.TcpClient()) { c.Connect("127.0.0.1", port); } });
        }

        private static Process Start(string file, string args, string dir)
        {
            var info = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            info.EnvironmentVariables["DISPLAY"] = Display;
            var process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) Console.WriteLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static void WaitFor(Action ready)
        {
            for (int i = 0; ; i++)
            {
                try { ready(); return; }
                catch (Exception) when (i < 120) { Thread.Sleep(500); }
            }
        }

        /// <summary>
        /// Calls Service.svc/Operation?query with the headers of the seeded user's session; a body
        /// is sent as JSON with POST. Returns the LANRERIAServiceRetObject as JSON.
        /// </summary>
        public JObject Call(string service, string operation, string query = null, object body = null, Headers headers = null)
        {
            headers = headers ?? Headers.Seeded();
            string url = BaseUrl + service + ".svc/" + operation + (string.IsNullOrEmpty(query) ? "" : "?" + query);
            var request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url);
            foreach (var header in headers.Values)
                if (header.Value != null)
                    request.Headers.Add(header.Key, header.Value);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            using (HttpResponseMessage response = m_Client.SendAsync(request).Result)
            {
                string text = response.Content.ReadAsStringAsync().Result;
                Assert.True(response.IsSuccessStatusCode, operation + ": " + (int)response.StatusCode + " " + text);
                return JObject.Parse(text);
            }
        }

        public void Dispose()
        {
            foreach (Process process in new[] { m_Program, m_SqlServer, m_Geocode, m_Display })
            {
                try { if (!process.HasExited) process.Kill(); } catch (InvalidOperationException) { }
            }
        }
    }

    /// <summary>
    /// The request headers a client sends; Seeded() gives those of the test user (tests/SyreZa.Tests/Seed).
    /// </summary>
    public sealed class Headers
    {
        public const string ApiKey = "a42a6a6b-5e9c-539f-a268-17822cac8034";
        public const string CompanyID = "5a7e0000-0000-4000-8000-000000000001";
        public const string DivisionID = "5a7e0000-0000-4000-8000-000000000002";
        public const string UserID = "5a7e0000-0000-4000-8000-000000000003";
        public const string SessionID = "5a7e0000-0000-4000-8000-000000000004";
        public const string DBName = "LANRERIAData";

        public readonly System.Collections.Generic.Dictionary<string, string> Values = new System.Collections.Generic.Dictionary<string, string>();

        public static Headers Seeded()
        {
            var headers = new Headers();
            headers.Values["apikey"] = ApiKey;
            headers.Values["company_id"] = CompanyID;
            headers.Values["division_id"] = DivisionID;
            headers.Values["user_id"] = UserID;
            headers.Values["session_id"] = SessionID;
            return headers;
        }

        public Headers With(string name, string value)
        {
            Values[name] = value;
            return this;
        }
    }

    /// <summary>
    /// A local SMS gateway for one text, on a free port: Url is its base address, Received the query string of the
    /// first request it gets (unescaped).
    /// </summary>
    public sealed class LocalSmsGateway : IDisposable
    {
        private readonly System.Net.HttpListener m_Listener = new System.Net.HttpListener();
        public readonly string Url;
        public readonly System.Threading.Tasks.Task<string> Received;

        public LocalSmsGateway()
        {
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            Url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            m_Listener.Prefixes.Add(Url);
            m_Listener.Start();
            Received = System.Threading.Tasks.Task.Run(() => { System.Net.HttpListenerContext c = m_Listener.GetContext(); c.Response.Close(); return Uri.UnescapeDataString(c.Request.Url.Query); });
        }

        public void Dispose() { ((IDisposable)m_Listener).Dispose(); }
    }

    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<HostFixture> { }
}
