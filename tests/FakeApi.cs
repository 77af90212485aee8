/*
 * Serves scripted HTTP answers from one background thread, so a test can point the code under test
 * at a server whose replies and failures it controls. Requests is raised with Interlocked on that
 * thread and read by the test thread while it waits.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A web API on a free 127.0.0.1 port that answers each request with what answer gives for
    /// it, or 404 for null, and counts the requests.
    /// </summary>
    public sealed class FakeApi : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        public int Requests;

        public FakeApi(Func<HttpListenerRequest, string> answer)
        {
            Url = "http://127.0.0.1:" + StubServer.FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // Dispose closes the listener, which makes the blocked GetContext throw;
                    // returning here is how the thread ends.
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    Interlocked.Increment(ref Requests);
                    string body = answer(context.Request);
                    // The status code is set before anything is written, since the response
                    // headers go out with the first bytes of the body.
                    context.Response.StatusCode = body == null ? 404 : 200;
                    byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (ObjectDisposedException) { }
        }
    }
}
