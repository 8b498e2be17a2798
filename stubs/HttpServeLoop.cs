// STAND-IN helper shared by the HTTP stand-ins (stubs/WebServices, stubs/DeviceService's PrinterWeb).
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace StandIns
{
    internal static class HttpServeLoop
    {
        /// <summary>
        /// Starts the listener and, on a background thread until it is closed, hands each request to
        /// handle, which answers and closes it. A request that handle fails is answered 500 with the
        /// error's message, or aborted when the client went away while its answer was being written.
        /// </summary>
        public static void Start(HttpListener listener, Action<HttpListenerContext> handle)
        {
            listener.Start();
            new Thread(() => Serve(listener, handle)) { IsBackground = true }.Start();
        }

        private static void Serve(HttpListener listener, Action<HttpListenerContext> handle)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("{0} {1}: {2}", context.Request.HttpMethod, context.Request.Url, ex.Message);
                    try
                    {
                        byte[] body = Encoding.UTF8.GetBytes(ex.Message);
                        context.Response.StatusCode = 500;
                        context.Response.ContentType = "text/plain";
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                        context.Response.Abort();
                    }
                }
            }
        }
    }
}
