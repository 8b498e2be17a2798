// STAND-IN for a networked printer's embedded web server (see DeviceServiceStandIn.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using StandIns;

namespace DeviceService
{
    /// <summary>
    /// Serves the pages folder on the printer's address. ${Attribute} in a page or XML file is the printer's
    /// attribute from the data file, or a value a form posted to the printer; a POST stores the
    /// form's values and answers with the page. The protected page asks for Basic credentials,
    /// the printer's User and Password.
    /// </summary>
    public class PrinterWeb
    {
        private readonly XElement m_printer;
        private readonly string m_pages;
        private readonly string m_protectedPage;
        private readonly HttpListener m_listener = new HttpListener();
        private readonly Dictionary<string, string> m_settings = new Dictionary<string, string>();

        public PrinterWeb(XElement printer, int port, string pages, string protectedPage)
        {
            m_printer = printer;
            m_pages = pages;
            m_protectedPage = protectedPage;
            m_listener.Prefixes.Add("http://" + (string)printer.Attribute("Address") + ":" + port + "/");
        }

        public void Start()
        {
            HttpServeLoop.Start(m_listener, context =>
            {
                Handle(context.Request, context.Response);
                context.Response.Close();
            });
        }

        public void Stop()
        {
            m_listener.Close();
        }

        private void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string name = request.Url.AbsolutePath.TrimStart('/');
            name = name.Length == 0 ? "index.htm" : Uri.UnescapeDataString(name);
            string file = Path.Combine(m_pages, name);
            Console.WriteLine("{0} {1} {2}", (string)m_printer.Attribute("Name"), request.HttpMethod, request.Url.PathAndQuery);
            if (name.Contains("..") || !File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }
            if (name == m_protectedPage && request.Headers["Authorization"] != "Basic " +
                Convert.ToBase64String(Encoding.UTF8.GetBytes((string)m_printer.Attribute("User") + ":" + (string)m_printer.Attribute("Password"))))
            {
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"" + (string)m_printer.Attribute("Name") + "\"");
                return;
            }
            if (request.HttpMethod == "POST")
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    foreach (string pair in reader.ReadToEnd().Split('&'))
                    {
                        string[] field = pair.Split(new[] { '=' }, 2);
                        if (field[0].Length > 0)
                        {
                            m_settings[WebUtility.UrlDecode(field[0])] = field.Length > 1 ? WebUtility.UrlDecode(field[1]) : string.Empty;
                        }
                    }
                }
            }
            byte[] body;
            bool html = name.EndsWith(".htm") || name.EndsWith(".html");
            if (html || name.EndsWith(".xml"))
            {
                response.ContentType = html ? "text/html; charset=utf-8" : "text/xml; charset=utf-8";
                body = Encoding.UTF8.GetBytes(Regex.Replace(File.ReadAllText(file), @"\$\{(\w+)\}", Fill));
            }
            else
            {
                response.ContentType = "application/octet-stream";
                body = File.ReadAllBytes(file);
            }
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        private string Fill(Match token)
        {
            string key = token.Groups[1].Value;
            string value;
            if (m_settings.TryGetValue(key, out value))
            {
                return WebUtility.HtmlEncode(value);
            }
            return WebUtility.HtmlEncode((string)m_printer.Attribute(key) ?? string.Empty);
        }
    }
}
