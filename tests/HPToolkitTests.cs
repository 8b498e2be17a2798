using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Com.HP.App.HPToolkit.HPProxy;
using Com.HP.App.HPToolkit.HPStreams;
using Xunit;

namespace FrontEnd.Tests
{
    public class TcpStreamTests
    {
        [Fact]
        public void ConnectsWritesAndReadsOverLoopback()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task echo = Task.Run(() =>
            {
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    NetworkStream s = peer.GetStream();
                    byte[] buf = new byte[5];
                    int got = 0;
                    while (got < buf.Length) got += s.Read(buf, got, buf.Length - got);
                    s.Write(Encoding.ASCII.GetBytes("ok:"), 0, 3);
                    s.Write(buf, 0, buf.Length);
                }
            });

            using (TcpStream stream = new TcpStream("127.0.0.1", port, -1))
            {
                stream.Write(Encoding.ASCII.GetBytes("hello"), 0, 5);
                Assert.Equal('o', (char)stream.Read());
                byte[] rest = new byte[7];
                int got = 0;
                while (got < rest.Length) got += stream.Read(rest, got, rest.Length - got);
                Assert.Equal("k:hello", Encoding.ASCII.GetString(rest));
                Assert.True(echo.Wait(5000));
                Assert.Equal(0, stream.Read(new byte[4]));
                Assert.Equal(-1, stream.Read());
            }
            listener.Stop();
        }
    }

    public class HttpRequestTests
    {
        [Fact]
        public void GetRequestHasRequestLineHeadersAndNoBody()
        {
            HttpRequest request = new HttpRequest("/index.htm");
            request.HostIPAddress = "printer.local";
            string text = request.Request;
            Assert.StartsWith("GET /index.htm HTTP/1.1\r\n", text);
            Assert.Contains("\r\nHOST:printer.local", text);
            Assert.Contains("\r\nUSER-AGENT:" + HttpProxy.ProxyVersion, text);
            Assert.Contains("\r\nCONTENT-LENGTH:0", text);
            Assert.EndsWith("\r\n\r\n", text);
            Assert.DoesNotContain("Authorization", text);
        }

        [Fact]
        public void FormPostEncodesValuesAndSendsBasicAuth()
        {
            NameValueCollection form = new NameValueCollection();
            form.Add("name", "a b&c=é");
            form.Add("empty", null);
            form.Add("n", "1");
            HttpRequest request = new HttpRequest("/set", form, true);
            request.Username = "user";
            request.Password = "pw";
            string text = request.Request;
            Assert.StartsWith("POST /set HTTP/1.1\r\nAuthorization:Basic dXNlcjpwdw==\r\n", text);
            Assert.Equal("name=a%20b%26c%3D%C3%A9&n=1", request.Body);
            Assert.Contains("\r\nCONTENT-LENGTH:" + request.Body.Length, text);
            Assert.EndsWith("\r\n\r\nname=a%20b%26c%3D%C3%A9&n=1\r\n", text);
            Assert.Contains("\r\nCONTENT-LENGTH:7\r\n", new HttpRequest("/set", "name=é").Request);
        }
    }

    public class HttpResponseTests
    {
        [Fact]
        public void ParsesStatusLineHeadersAndBody()
        {
            HttpResponse response = new HttpResponse(
                new[] { "HTTP/1.1 401 Unauthorized", "WWW-Authenticate: Basic realm=\"a:b\"", "Location: /login", "", "NoColon" },
                Encoding.UTF8.GetBytes("denied"));
            Assert.Equal("HTTP/1.1", response.ResponseVersion);
            Assert.Equal("401", response.ResponseCode);
            Assert.Equal("Unauthorized", response.ResponseCodeMessage);
            Assert.Equal("Basic realm=\"a:b\"", response.GetHeaderValue("WWW-AUTHENTICATE"));
            Assert.Equal("/login", response.ResponseLocation);
            Assert.Equal(string.Empty, response.GetHeaderValue("NoColon"));
            Assert.Equal("denied", response.ResponseStringData);
        }
    }
}
