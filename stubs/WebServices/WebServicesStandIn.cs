// STAND-IN for the maker's web services (see Program.cs): one HttpListener on 127.0.0.1.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using StandIns;

namespace WebServices
{
    /// <summary>
    /// Serves the catalog and file transfer SOAP operations from catalog.xml and stores uploads:
    /// install reports PUT to /Upload/name, usage-study data POSTed to /UsageStudy/Upload?file=name.
    /// GET /firmware/name serves the data folder's firmware/ (firmware lists and images).
    /// </summary>
    public class WebServicesStandIn
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://tempuri.org/";
        private const string RuleNamespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14";
        private const string RuleAlphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnopqrstuvwxyz!.";
        private const string WebInstallContentType = "23001";

        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_dataFolder;

        public WebServicesStandIn(int port, string dataFolder)
        {
            m_dataFolder = dataFolder;
            BaseUrl = "http://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add(BaseUrl);
        }

        /// <summary>
        /// The address the services answer on, ending with '/'.
        /// </summary>
        public string BaseUrl { get; private set; }

        /// <summary>
        /// Where uploaded files are stored.
        /// </summary>
        public string UploadFolder
        {
            get { return Path.Combine(m_dataFolder, "uploads"); }
        }

        /// <summary>
        /// Where the usage-study uploads are stored.
        /// </summary>
        public string UsageFolder
        {
            get { return Path.Combine(m_dataFolder, "usage"); }
        }

        public void Start()
        {
            HttpServeLoop.Start(m_listener, Handle);
        }

        public void Stop()
        {
            m_listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            Console.WriteLine("{0} {1}", request.HttpMethod, path);
            if (request.HttpMethod == "POST" && path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
            {
                XDocument soap;
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    soap = XDocument.Parse(reader.ReadToEnd());
                }
                XElement call = soap.Root.Element(XName.Get("Body", SoapNamespace)).Elements().First();
                Reply(context, 200, "text/xml; charset=utf-8", SoapResponse(call.Name.LocalName, Answer(call)).ToString());
            }
            else if (request.HttpMethod == "PUT" && path.StartsWith("/Upload/", StringComparison.OrdinalIgnoreCase))
            {
                Store(context, UploadFolder, Uri.UnescapeDataString(path.Substring("/Upload/".Length)), 201);
            }
            else if (request.HttpMethod == "POST" && path.Equals("/UsageStudy/Upload", StringComparison.OrdinalIgnoreCase))
            {
                Store(context, UsageFolder, request.QueryString["file"] ?? string.Empty, 200);
            }
            else if (request.HttpMethod == "GET" && path.StartsWith("/firmware/", StringComparison.OrdinalIgnoreCase))
            {
                string name = Uri.UnescapeDataString(path.Substring("/firmware/".Length));
                string file = Path.Combine(Path.Combine(m_dataFolder, "firmware"), name);
                if (name.Contains("..") || !File.Exists(file))
                {
                    Reply(context, 404, "text/plain", "not found");
                    return;
                }
                byte[] body = File.ReadAllBytes(file);
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            else
            {
                Reply(context, 404, "text/plain", "not found");
            }
        }

        /// <summary>
        /// Stores the request's body as folder/name; a name that is not a plain file name is refused.
        /// </summary>
        private static void Store(HttpListenerContext context, string folder, string name, int status)
        {
            if (name.Length == 0 || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || name.Contains(".."))
            {
                Reply(context, 400, "text/plain", "bad file name");
                return;
            }
            Directory.CreateDirectory(folder);
            using (FileStream file = File.Create(Path.Combine(folder, name)))
            {
                context.Request.InputStream.CopyTo(file);
            }
            Reply(context, status, "text/plain", "stored " + name);
        }

        /// <summary>
        /// The result element of one SOAP call, or null when the service has no answer.
        /// </summary>
        private XElement Answer(XElement call)
        {
            XElement data = XElement.Load(Path.Combine(m_dataFolder, "catalog.xml"));
            Func<string, string> arg = name => (string)call.Element(XName.Get(name, ServiceNamespace));
            switch (call.Name.LocalName)
            {
                case "GetOSLanguageCountryId":
                    XElement language = data.Elements("Language").FirstOrDefault(l => (string)l.Attribute("Code") == arg("Language"));
                    XElement country = data.Elements("Country").FirstOrDefault(c => (string)c.Attribute("Code") == arg("Country"));
                    if (language == null || country == null)
                    {
                        return null;
                    }
                    return Result(call, new XElement(Name("LanguageId"), (string)language.Attribute("Id")),
                        new XElement(Name("CountryId"), (string)country.Attribute("Id")),
                        new XElement(Name("OSId"), (string)data.Element("OS").Attribute("Id")));

                case "GetCatalogByOid":
                    bool webInstall = arg("ContentTypes") == WebInstallContentType;
                    XElement[] packages = data.Elements("Product").Select(p => webInstall ? WebInstallPackage(p) : ContentPackage(p)).ToArray();
                    return Result(call, new XElement(Name("Count"), packages.Length), new XElement(Name("Packages"), packages));

                case "GetUploadContent":
                    XElement product = data.Elements("Product").FirstOrDefault(p => (string)p.Attribute("ContentId") == arg("ContentIds"));
                    if (product == null)
                    {
                        return Result(call);
                    }
                    // A product without an upload file has empty contents.
                    return Result(call, new XElement(Name("Contents"), product.Attribute("UploadFile") == null ? null : new XElement(Name("UploadFile"),
                        new XElement(Name("UploadFilePath"), (string)product.Attribute("UploadFile")))));

                default:
                    throw new InvalidOperationException("unknown operation " + call.Name.LocalName);
            }
        }

        /// <summary>
        /// A web-install package: its rule names the product.
        /// </summary>
        private static XElement WebInstallPackage(XElement product)
        {
            string rule = new XElement(XName.Get("WebInstallUpdate", RuleNamespace),
                new XElement(XName.Get("ProductName", RuleNamespace), (string)product.Attribute("Name"))).ToString(SaveOptions.DisableFormatting);
            return new XElement(Name("Package"),
                new XElement(Name("Id"), (string)product.Attribute("PackageId")),
                new XElement(Name("Rule"), new XElement(Name("RuleScript"), EncodeRule(rule))),
                new XElement(Name("Content"), new XElement(Name("ContentId"), (string)product.Attribute("PackageId")),
                    new XElement(Name("ContentTitle"), (string)product.Attribute("Name"))));
        }

        /// <summary>
        /// The package of a product's content: its title is the web-install package's Id.
        /// </summary>
        private static XElement ContentPackage(XElement product)
        {
            return new XElement(Name("Package"),
                new XElement(Name("Id"), (string)product.Attribute("ContentId")),
                new XElement(Name("Content"), new XElement(Name("ContentId"), (string)product.Attribute("ContentId")),
                    new XElement(Name("ContentTitle"), (string)product.Attribute("PackageId"))));
        }

        /// <summary>
        /// Encodes the rule XML in the catalog's 64-character alphabet, three characters to four,
        /// padded with spaces to whole groups.
        /// </summary>
        public static string EncodeRule(string rule)
        {
            while (rule.Length % 3 != 0)
            {
                rule += " ";
            }
            StringBuilder encoded = new StringBuilder();
            for (int i = 0; i < rule.Length; i += 3)
            {
                int c0 = rule[i], c1 = rule[i + 1], c2 = rule[i + 2];
                encoded.Append(RuleAlphabet[c0 >> 2]);
                encoded.Append(RuleAlphabet[((c0 & 3) << 4) | (c1 >> 4)]);
                encoded.Append(RuleAlphabet[((c1 & 15) << 2) | (c2 >> 6)]);
                encoded.Append(RuleAlphabet[c2 & 63]);
            }
            return encoded.ToString();
        }

        private static XName Name(string localName)
        {
            return XName.Get(localName, ServiceNamespace);
        }

        private static XElement Result(XElement call, params object[] content)
        {
            return new XElement(Name(call.Name.LocalName + "Result"), content);
        }

        private static XDocument SoapResponse(string operation, XElement result)
        {
            return new XDocument(new XElement(XName.Get("Envelope", SoapNamespace),
                new XElement(XName.Get("Body", SoapNamespace),
                    new XElement(Name(operation + "Response"), result))));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
