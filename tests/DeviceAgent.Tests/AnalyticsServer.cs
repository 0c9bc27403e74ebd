using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using Windows.Storage;

namespace DeviceAgent.Tests
{
    /// <summary>
    /// The stand-in analytics server, started once for the test run on ports chosen here, and the
    /// agent pointed at it through its server URL setting.
    /// </summary>
    public static class AnalyticsServer
    {
        /// <summary>
        /// Lazy runs Start only once, on the first read of Url, and is thread-safe by default;
        /// every helper below reads Url, so whichever is called first starts the server.
        /// </summary>
        private static readonly Lazy<string> url = new Lazy<string>(Start);

        public static string Url => url.Value;

        private static string Start()
        {
            int port = FreePort(), tlsPort = FreePort();
            string root = Root;
            var server = Process.Start(new ProcessStartInfo("dotnet",
                $"{root}/stubs/AnalyticsServer/bin/Debug/net10.0/AnalyticsServer.dll --port {port} --tls-port {tlsPort} --cert-file {Environment.GetEnvironmentVariable("SSL_CERT_FILE")} --data {root}/stubs/AnalyticsServer/sample")
            { RedirectStandardOutput = true, RedirectStandardError = true });
            // Synchronized because output and error events arrive on different threads; flushing
            // after each line keeps the log current up to the moment the server is killed.
            var log = TextWriter.Synchronized(File.CreateText(Path.Combine(Device.Root, "server.log")));
            server.OutputDataReceived += (s, e) => { log.WriteLine(e.Data); log.Flush(); };
            server.ErrorDataReceived += (s, e) => { log.WriteLine(e.Data); log.Flush(); };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
            // Tries 200 times, 100 ms apart, for about 20 seconds, and returns the URL whether or
            // not the port answered; only the plain port is checked, not the TLS one.
            for (int i = 0; i < 200 && !Listening(port); i++)
                Thread.Sleep(100);
            return "http://127.0.0.1:" + port;
        }

        public static string Root => FindRoot(AppContext.BaseDirectory);

        /// <summary>
        /// Walks up from the test binaries' folder to the first folder holding All.sln; past the
        /// file system root GetParent gives null, so if no solution is found this throws.
        /// </summary>
        private static string FindRoot(string directory)
            => File.Exists(Path.Combine(directory, "All.sln")) ? directory : FindRoot(Directory.GetParent(directory).FullName);

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, which is read back and released
            // for the server to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            // A refused connection throws SocketException, which here means the server is not
            // listening yet.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>What the server keeps: devices, events, uploads, job results.</summary>
        public static JsonObject State() => (JsonObject)JsonNode.Parse(new HttpClient().GetStringAsync(Url + "/standin/state").Result);

        /// <summary>
        /// Each call fetches the whole state afresh and keeps only events whose eventName matches
        /// exactly.
        /// </summary>
        public static JsonNode[] Events(string name) => State()["events"].AsArray().Where(e => (string)e["eventName"] == name).ToArray();

        /// <summary>Gives the server more jobs to hand out.</summary>
        public static void AddJobs(params string[] jobs)
            => new HttpClient().PostAsync(Url + "/standin/jobs", new StringContent("[" + string.Join(",", jobs) + "]")).Result.EnsureSuccessStatusCode();

        /// <summary>How many times the device has synced with the server.</summary>
        public static int Syncs() => State()["devices"].AsArray().Sum(d => (int?)d["device"]["syncs"] ?? 0);

        /// <summary>Points the agent at the server, and registers the device there unless it is already.</summary>
        public static void Use()
        {
            Device.Set("DA_SERVER_URL", Url);
            Device.Set("IS_SYNC_ALLOWED", true);
            // Registers when the server knows no devices or the device's setting is anything but
            // boolean true, clearing that setting to false before the call.
            if (!State()["devices"].AsArray().Any() || !true.Equals(Device.Setting("IS_DEVICE_REGISTERED")))
            {
                Device.Set("IS_DEVICE_REGISTERED", false);
                // Blocks until registration finishes; a failure surfaces wrapped in an
                // AggregateException.
                new FenneTor.BackgroundTaskController().RegisterDevice().AsTask().Wait();
            }
        }
    }
}
