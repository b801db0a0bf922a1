/*
 * Test fixture that starts an HttpListener on a port found by briefly binding a TcpListener to
 * port 0, then answers requests on a background loop until it is disposed. LastRequest keeps the
 * most recent request, so tests can check the path and headers the client actually sent.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Bralavia.Business.Common.Tests
{
    // An HTTP server on 127.0.0.1 at a free port: it answers a JSON array of two items, status 500 on /fail, or 204 and no body on /empty.
    public sealed class JsonServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public int Port { get; }

        public HttpListenerRequest LastRequest { get; private set; }

        public JsonServer()
        {
            // Port 0 lets the system choose a free port; the probe is stopped so that the
            // HttpListener can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            // The loop checks IsListening before each wait, so after Dispose closes the listener
            // it takes no further requests.
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                // This is set before the response is written, so once a client has its answer,
                // LastRequest already holds that request.
                LastRequest = context.Request;
                var path = context.Request.Url.AbsolutePath;
                // "/fail" gives 500, "/empty" gives 204, and any other path gives 200; the array
                // body is still written for 500.
                context.Response.StatusCode = path == "/fail" ? 500 : path == "/empty" ? 204 : 200;

                if (path != "/empty")
                {
                    await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes("[{\"id\":1,\"name\":\"a\"},{\"id\":2,\"name\":\"b\"}]"));
                }

                context.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }

    /// <summary>
    /// The JSON keys "id" and "name" are lowercase, so they fill these properties only through
    /// case-insensitive matching.
    /// </summary>
    public class Item
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
