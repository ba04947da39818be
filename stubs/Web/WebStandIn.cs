// Base of the web service stand-ins the tests start: an HttpListener on 127.0.0.1 at a free port
// that answers each request with what the stand-in's Answer gives back.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Epos.Tests
{
    public abstract class WebStandIn : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>
        /// http://127.0.0.1:port/ , ending in a slash.
        /// </summary>
        public string Url { get; }

        protected WebStandIn()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The status code and JSON body for one request; body is the request's own body.
        /// </summary>
        protected abstract int Answer(HttpListenerRequest request, string body, out string reply);

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                context.Response.StatusCode = Answer(context.Request, body, out string reply);
                context.Response.ContentType = "application/json";
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
