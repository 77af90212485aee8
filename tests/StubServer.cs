/*
 * Runs PrintApiServer on a local port with a private temporary queue, saves config pointing at it,
 * and offers helpers that drop job files into the queue and read the day's log.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Core.Model;
using Infrastructure.Repository;
using PrintApiStub;

namespace Tests
{
    /// <summary>
    /// Starts the print-jobs API stand-in on a free 127.0.0.1 port with its own queue folder and
    /// points Config.xml and ConfigModel at it.
    /// </summary>
    public sealed class StubServer : IDisposable
    {
        /// <summary>
        /// The GUID keeps each instance's queue and log files apart.
        /// </summary>
        public readonly string Queue = Path.Combine(Path.GetTempPath(), "stub-queue-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;
        public readonly PrintApiServer Server;

        /// <summary>A 127.0.0.1 port that nothing listens on.</summary>
        public static int FreePort()
        {
            // Binding to port 0 lets the system pick an unused port, which is read back and
            // released for the server.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public StubServer(int interval = 1)
        {
            int port = FreePort();
            Server = new PrintApiServer(port, Queue, interval);
            Server.Start();
            Url = "http://127.0.0.1:" + port + "/api";
            ConfigModel.PrintApiUrl = Url;
            // LogDirectory is the queue folder, the same place Log() reads from.
            ConfigModel.LogDirectory = Queue;
            ConfigRepository.UpdateConfig();
        }

        public void Enqueue(string jobType, string name, string content)
        {
            // This makes sure a job-type subfolder exists before its first file is written.
            Directory.CreateDirectory(Path.Combine(Queue, jobType));
            File.WriteAllText(Path.Combine(Queue, jobType, name), content);
        }

        public string Log()
        {
            string file = Path.Combine(Queue, "Log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            // Before anything is logged, this returns an empty string.
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
