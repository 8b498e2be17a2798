using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPToolkit.HPStreams;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.App.HPToolkit.HPProxy
{
    /// <summary>
    /// Sends HttpRequests to a printer's web server and reads back the HttpResponse: over a
    /// TcpStream to a networked printer's address, or a Dot4Stream to a USB one. Each request
    /// opens its own stream and asks the printer to close it after the answer.
    /// </summary>
    public class HttpProxy
    {
        /// <summary>
        /// The User-Agent the proxy sends: its name and the toolkit's version.
        /// </summary>
        public static readonly string ProxyVersion = "HPToolkit-HttpProxy/" + typeof(HttpProxy).Assembly.GetName().Version;

        /// <summary>
        /// Dot4 service of a USB printer's web server.
        /// </summary>
        private const string Dot4WebService = "EWS";

        private readonly ClientDevice _device;
        private readonly int _port;

        /// <summary>
        /// Raised on each request: whether the printer could be reached.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> Connection;

        /// <param name="device">The printer.</param>
        /// <param name="port">Its web server's port.</param>
        public HttpProxy(ClientDevice device, int port)
        {
            _device = device;
            _port = port;
        }

        /// <summary>
        /// The Host header of the printer: address and port.
        /// </summary>
        public string Host
        {
            get { return (_device.IsNetworked ? _device.Address : "localhost") + ":" + _port; }
        }

        /// <summary>
        /// Sends the request and returns the printer's answer. A printer that cannot be reached
        /// raises Connection with false and throws.
        /// </summary>
        public HttpResponse Send(HttpRequest request)
        {
            HPStream stream;
            try
            {
                stream = _device.IsNetworked
                    ? (HPStream)new TcpStream(_device.Address, _port, -1)
                    : new Dot4Stream(_device.PortName, _port, Dot4WebService, true);
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("HttpProxy.Send(): cannot reach {0}: {1}", DebugOutput.TRACEERROR, Host, ex.Message);
                OnConnection(false);
                throw;
            }
            OnConnection(true);
            using (stream)
            {
                request.HostIPAddress = Host;
                request.AddHeader("CONNECTION", "close");
                byte[] bytes = Encoding.UTF8.GetBytes(request.Request);
                stream.Write(bytes, 0, bytes.Length);
                return ReadResponse(stream, request.Method == HttpRequest.MethodFilter.Head);
            }
        }

        private void OnConnection(bool success)
        {
            EventHandler<ConnectionEventArgs> handler = Connection;
            if (handler != null)
            {
                handler(this, new ConnectionEventArgs(success));
            }
        }

        /// <summary>
        /// Reads the status line and headers up to the blank line, then the body: Content-Length
        /// bytes when given, else everything until the printer closes the stream.
        /// </summary>
        private static HttpResponse ReadResponse(Stream stream, bool headOnly)
        {
            List<string> headers = new List<string>();
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                if (b == '\n')
                {
                    string text = line.ToString().TrimEnd('\r');
                    line.Length = 0;
                    if (text.Length == 0)
                    {
                        break;
                    }
                    headers.Add(text);
                }
                else
                {
                    line.Append((char)b);
                }
            }
            if (headers.Count == 0)
            {
                throw new IOException("HttpProxy: the printer closed the connection without answering");
            }
            HttpResponse head = new HttpResponse(headers.ToArray());
            string length = head.GetHeaderValue("CONTENT-LENGTH");
            MemoryStream body = new MemoryStream();
            if (!headOnly)
            {
                byte[] buffer = new byte[8192];
                long remaining = length != null ? long.Parse(length) : long.MaxValue;
                int read;
                while (remaining > 0 && (read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, remaining))) > 0)
                {
                    body.Write(buffer, 0, read);
                    remaining -= read;
                }
            }
            return new HttpResponse(headers.ToArray(), body.ToArray());
        }
    }
}
