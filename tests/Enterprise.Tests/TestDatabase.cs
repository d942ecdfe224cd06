using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The PostgreSQL system database for tests: the one named by FORTIS_DB_CONNECTION (which
    /// .ci/run sets after run/db.sh), else a private cluster that run/db.sh starts under a temp
    /// folder and that is stopped after the tests.
    /// </summary>
    public class TestDatabase : IDisposable
    {
        public string ConnectionString { get; private set; }
        string runDir;

        public TestDatabase() : this(Environment.GetEnvironmentVariable("FORTIS_DB_CONNECTION"))
        {
        }

        // null: a private cluster, fresh as run/db.sh leaves it, which a test may change (first use).
        internal TestDatabase(string connection)
        {
            ConnectionString = connection;
            if (!string.IsNullOrEmpty(ConnectionString))
                return;
            runDir = TestPaths.NewFolder();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ConnectionString = DbScript("", port).Trim();
            // Also on exit, should the runner end without disposing the fixture.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Dispose();
        }

        public static string SourceRoot()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "run", "db.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            return root;
        }

        string DbScript(string action, int port)
        {
            string root = SourceRoot();
            var start = new ProcessStartInfo("bash", $"\"{Path.Combine(root, "run", "db.sh")}\" {action} \"{runDir}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["FORTIS_DB_PORT"] = port.ToString();
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, "run/db.sh failed");
                return output;
            }
        }

        public void Dispose()
        {
            if (runDir == null)
                return;
            DbScript("stop", 0);
            runDir = null;
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<TestDatabase>
    {
    }
}
