using System;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPToolkit.HPProxy;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.EVRARIA.ToolboxProxyLib;

namespace Com.HP.EVRARIA.ToolboxProxy
{
    /// <summary>
    /// The device web proxy behind the toolbox window: fetches the printer's pages with HttpProxy,
    /// writes each as a local file whose links and form actions are the printer's absolute URLs
    /// (so every click and post comes back here through the window), and reports connection
    /// state and errors to the window. The printer's web port is the appSetting PrinterWebPort.
    /// </summary>
    public class ToolboxProxyPresenter : IToolboxProxyExeSide
    {
        #region constants

        const string AUTHORIZATION = "Authorization=";
        const string START_PAGE = "/";
        const string MASTER_FILE = "index.htm";

        static readonly Regex LinkPattern = new Regex(@"\b(?<attr>href|action|src)\s*=\s*(?<q>[""'])(?<url>.*?)\k<q>", RegexOptions.IgnoreCase);

        #endregion

        private readonly IToolboxProxyDataView _view;
        private ClientDevice _device;
        private HttpProxy _proxy;
        private Uri _baseUrl;
        private string _pagesFolder;
        private string _userName;
        private string _password;

        public ToolboxProxyPresenter(IToolboxProxyDataView view, ClientDevice device, IBeldaFenService hsc)
        {
            _view = view;
            _currentURLpage = string.Empty;
            InitializeObjectManager(device, hsc);
        }

        #region state

        /// <summary>
        /// The printer URL of the page last shown; empty until a page has been fetched.
        /// </summary>
        public string _currentURLpage { get; private set; }

        /// <summary>
        /// The local file of the printer's start page.
        /// </summary>
        public string _masterFile { get; private set; }

        /// <summary>
        /// True once this presenter has handed the window a page of the printer.
        /// </summary>
        public bool DisplayingWebProxy
        {
            get { return _currentURLpage.Length > 0; }
        }

        /// <summary>
        /// True when nothing was fetched yet but pages of an earlier run are on disk.
        /// </summary>
        public bool DisplayingOldPages
        {
            get { return !DisplayingWebProxy && File.Exists(_masterFile); }
        }

        #endregion

        public bool InitializeObjectManager(ClientDevice device, IBeldaFenService hsc)
        {
            _device = device;
            _proxy = new HttpProxy(device, int.Parse(ConfigurationManager.AppSettings["PrinterWebPort"]));
            _proxy.Connection += delegate(object sender, ConnectionEventArgs e) { _view._connected = e.Success; };
            _baseUrl = new Uri("http://" + _proxy.Host + "/");
            _pagesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "ToolboxProxy", Regex.Replace(device.PortName, @"[^\w.-]", "_"));
            Directory.CreateDirectory(_pagesFolder);
            _masterFile = Path.Combine(_pagesFolder, MASTER_FILE);
            return true;
        }

        /// <summary>
        /// Takes the credentials the window collected: "Authorization=user:password".
        /// </summary>
        public void SetUserData(string userData)
        {
            if (userData != null && userData.StartsWith(AUTHORIZATION))
            {
                string credentials = userData.Substring(AUTHORIZATION.Length);
                int separator = credentials.IndexOf(':');
                _userName = separator < 0 ? credentials : credentials.Substring(0, separator);
                _password = separator < 0 ? string.Empty : credentials.Substring(separator + 1);
            }
        }

        public string GetWebPageFromUrl(string url, string postData, bool refresh)
        {
            Uri target;
            if (string.IsNullOrEmpty(url))
            {
                target = new Uri(_baseUrl, START_PAGE);
            }
            else if (!Uri.TryCreate(string.IsNullOrEmpty(_currentURLpage) ? _baseUrl : new Uri(_currentURLpage), url, out target) ||
                     target.Scheme != Uri.UriSchemeHttp || target.Authority != _baseUrl.Authority)
            {
                DebugOutput.WriteLine("GetWebPageFromUrl: {0} is not a page of the printer", 3, url);
                return string.Empty;
            }

            HttpResponse response = Fetch(target, postData);
            // A page behind a login: the window asks for credentials (SetUserData) while the
            // error is shown, and the page is asked for again with them until it is given or the
            // user cancels.
            while (response != null && response.ResponseCode == "401")
            {
                string credentialsBefore = _userName + ":" + _password;
                _view._showError = new CErrorData { errCode = 401, errUri = target.AbsoluteUri };
                if (_userName + ":" + _password == credentialsBefore)
                {
                    return string.Empty;
                }
                response = Fetch(target, postData);
            }
            if (response == null)
            {
                return string.Empty;
            }
            if (response.ResponseCode != "200")
            {
                _view._showError = new CErrorData { errCode = int.Parse(response.ResponseCode), errUri = target.AbsoluteUri, errDisplayed = true };
                return string.Empty;
            }

            string contentType = response.GetHeaderValue("CONTENT-TYPE") ?? string.Empty;
            if (contentType.IndexOf("html", StringComparison.OrdinalIgnoreCase) < 0)
            {
                // A download: saved where the user chooses, and the shown page stays.
                string saveAs = _view.SaveFile(target.AbsoluteUri, Path.GetFileName(target.AbsolutePath));
                if (saveAs.Length > 0)
                {
                    File.WriteAllBytes(saveAs, response.ResponseData);
                }
                return string.Empty;
            }

            string page = LinkPattern.Replace(response.ResponseStringData, delegate(Match link)
            {
                Uri absolute;
                if (Uri.TryCreate(target, System.Net.WebUtility.HtmlDecode(link.Groups["url"].Value), out absolute) && absolute.Scheme == Uri.UriSchemeHttp)
                {
                    return link.Groups["attr"].Value + "=" + link.Groups["q"].Value + absolute.AbsoluteUri + link.Groups["q"].Value;
                }
                return link.Value;
            });
            string file = target.PathAndQuery == START_PAGE ? _masterFile : Path.Combine(_pagesFolder, PageFileName(target));
            File.WriteAllText(file, page);
            _currentURLpage = target.AbsoluteUri;
            return file;
        }

        /// <summary>
        /// Sends a GET, or a form POST when postData is given, with the credentials when known.
        /// A printer that cannot be reached is reported as error 904 and gives null.
        /// </summary>
        private HttpResponse Fetch(Uri target, string postData)
        {
            HttpRequest request = string.IsNullOrEmpty(postData)
                ? new HttpRequest(target.PathAndQuery)
                : new HttpRequest(target.PathAndQuery, postData);
            if (!string.IsNullOrEmpty(postData))
            {
                request.AddHeader("CONTENT-TYPE", "application/x-www-form-urlencoded");
            }
            if (_password != null)
            {
                request.Username = _userName;
                request.Password = _password;
            }
            try
            {
                return _proxy.Send(request);
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("GetWebPageFromUrl: {0} failed: {1}", DebugOutput.TRACEERROR, target, ex.Message);
                _view._showError = new CErrorData { errCode = 904, errUri = target.AbsoluteUri };
                return null;
            }
        }

        /// <summary>
        /// The local file name of a printer page: its path and query made a file name.
        /// </summary>
        private static string PageFileName(Uri page)
        {
            string name = Regex.Replace(page.PathAndQuery.TrimStart('/'), @"[^\w.-]", "_");
            return name.EndsWith(".htm") || name.EndsWith(".html") ? name : name + ".htm";
        }
    }
}
