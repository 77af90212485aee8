// Stand-in for the print-jobs web API (a server that can't be had here). A small HTTP server on
// 127.0.0.1 that serves print jobs from files waiting in a queue folder and keeps the messages
// it receives. Start: PrintApiStub.exe PORT QUEUE_FOLDER [INTERVAL_SECONDS]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace PrintApiStub
{
    /// <summary>
    /// Routes (the path's last part decides):
    /// POST .../PrintJob  the pending jobs: one per file waiting in QUEUE/&lt;JobType&gt;/, each delivered once;
    /// POST .../Check     the interval as a bare JSON integer;
    /// POST .../DCS       the DCS print list for the files waiting in QUEUE/DCS/;
    /// POST .../Telegram  appends the message to QUEUE/messages.txt;
    /// GET  /files/&lt;JobType&gt;/&lt;name&gt;  downloads a delivered file.
    /// </summary>
    public class PrintApiServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string queueFolder;
        private readonly string deliveredFolder;
        private readonly string baseUrl;
        private readonly object queueLock = new object();
        private int nextId;

        public int Interval { get; set; }

        public PrintApiServer(int port, string queueFolder, int interval)
        {
            this.queueFolder = Path.GetFullPath(queueFolder);
            deliveredFolder = Path.Combine(this.queueFolder, "delivered");
            Directory.CreateDirectory(deliveredFolder);
            Interval = interval;
            baseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(baseUrl);
        }

        public string MessagesFile => Path.Combine(queueFolder, "messages.txt");

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (ObjectDisposedException) { }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                string route = path.Substring(path.LastIndexOf('/') + 1).ToUpperInvariant();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                if (context.Request.HttpMethod == "GET" && path.StartsWith("/files/"))
                {
                    string file = Path.Combine(deliveredFolder, path.Substring("/files/".Length).Replace('/', Path.DirectorySeparatorChar));
                    if (!File.Exists(file))
                    {
                        response.StatusCode = 404;
                        Write(response, "\"not found\"");
                        return;
                    }
                    byte[] bytes = File.ReadAllBytes(file);
                    response.ContentType = "application/octet-stream";
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else if (route == "PRINTJOB")
                    Write(response, TakeJobs().ToString());
                else if (route == "CHECK")
                    Write(response, Interval.ToString());
                else if (route == "DCS")
                    Write(response, TakeDcsJobs().ToString());
                else if (route == "TELEGRAM")
                {
                    lock (queueLock)
                        File.AppendAllText(MessagesFile, DateTime.Now.ToString("s") + " " + body + Environment.NewLine, Encoding.UTF8);
                    Write(response, "true");
                }
                else
                {
                    response.StatusCode = 404;
                    Write(response, "\"unknown route " + route + "\"");
                }
            }
            catch (Exception ex)
            {
                response.StatusCode = 500;
                Write(response, new JValue(ex.Message).ToString());
            }
            finally
            {
                response.Close();
            }
        }

        private static void Write(HttpListenerResponse response, string json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Moves every waiting file out of the queue, so each one is listed once.
        /// </summary>
        private JArray TakeJobs()
        {
            var jobs = new JArray();
            lock (queueLock)
            {
                foreach (string typeFolder in Directory.GetDirectories(queueFolder))
                {
                    string jobType = Path.GetFileName(typeFolder);
                    if (typeFolder == deliveredFolder || jobType.ToUpperInvariant() == "DCS")
                        continue;
                    foreach (string file in Directory.GetFiles(typeFolder))
                    {
                        string name = Path.GetFileName(file);
                        string target = Path.Combine(deliveredFolder, jobType);
                        Directory.CreateDirectory(target);
                        File.Copy(file, Path.Combine(target, name), true);
                        File.Delete(file);
                        jobs.Add(new JObject
                        {
                            ["ID"] = ++nextId,
                            ["JobType"] = jobType,
                            ["DataType"] = "FILE",
                            ["Data"] = baseUrl + "files/" + Uri.EscapeDataString(jobType) + "/" + Uri.EscapeDataString(name),
                            ["NextCheckTimeInSecond"] = Interval,
                            ["LastCheck"] = DateTime.Now,
                        });
                    }
                }
            }
            return jobs;
        }

        private JArray TakeDcsJobs()
        {
            var jobs = new JArray();
            string folder = Path.Combine(queueFolder, "DCS");
            lock (queueLock)
            {
                if (!Directory.Exists(folder))
                    return jobs;
                foreach (string file in Directory.GetFiles(folder))
                {
                    jobs.Add(new JObject
                    {
                        ["PrintType"] = Path.GetExtension(file).TrimStart('.').ToUpperInvariant(),
                        ["PrintData"] = File.ReadAllText(file),
                    });
                    File.Delete(file);
                }
            }
            return jobs;
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: PrintApiStub.exe PORT QUEUE_FOLDER [INTERVAL_SECONDS]");
                Environment.Exit(2);
            }
            var server = new PrintApiServer(int.Parse(args[0]), args[1], args.Length > 2 ? int.Parse(args[2]) : 5);
            server.Start();
            Console.WriteLine("print-jobs API stand-in on http://127.0.0.1:" + args[0] + "/ queue " + server.queueFolder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
