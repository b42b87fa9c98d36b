/*
 * Picks a free loopback port by binding port 0 and releasing it, starts the DmsServer under mono
 * on that port with a fresh state folder, and queues each line it prints into Requests. The
 * constructor returns only once a TCP connection to the port succeeds; Profile builds a
 * PostingProfile aimed at that server, and Dispose kills the process.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZentaNor.App_Code;

namespace ZentaNor.Tests
{
    /// <summary>
    /// Starts stubs/DmsServer on a free loopback port for the tests of one class, with its own state folder.
    /// </summary>
    public class DmsServerFixture : IDisposable
    {
        public const string Login = "dealer";
        public const string Password = "secret";
        public readonly string Domain;
        public readonly string StateDir;
        /// <summary>
        /// The lines the server printed, one a request it answered.
        /// </summary>
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
        readonly Process server;

        public DmsServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The server refuses any call whose domain parameter differs from the Host header, so
            // this must be exactly host:port, as a PostingProfile made from it sends.
            Domain = "127.0.0.1:" + port;
            StateDir = Path.Combine(Path.GetTempPath(), "dms-" + Guid.NewGuid().ToString("N"));
            string dir = AppDomain.CurrentDomain.BaseDirectory, exe;
            // Walks up from the test output folder, one parent per pass, until the built server is
            // found.
            while (!File.Exists(exe = Path.Combine(dir, "stubs/DmsServer/bin/Debug/net48/DmsServer.exe")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + StateDir + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Data is null once the output stream closes; that is queued as an empty line.
            server.OutputDataReceived += (s, e) => Requests.Enqueue(e.Data ?? "");
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // Up to 100 tries, 100 ms apart (about ten seconds), for the listener to accept; the
            // test connection is closed at once.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("DmsServer did not start");
        }

        public PostingProfile Profile(string password = Password)
        {
            return new PostingProfile(Login, password, Domain, true);
        }

        public void Dispose()
        {
            if (!server.HasExited)
            {
                server.Kill();
            }
            server.WaitForExit(5000);
        }
    }
}
