/*
 * Drives the toolbox proxy presenter against the shared fixture's printers, with ToolboxView
 * playing the window's part. The presenter fetches printer pages, hands back local file paths, and
 * reports errors and connection state through the view. ToolboxView logs every error and, on a
 * 401, passes the next queued credential back to the presenter, so a test scripts sign-in by
 * filling Credentials. The test constructor deletes the ToolboxProxy folder under local
 * application data first, so saved pages exist only if the test fetched them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Com.HP.EVRARIA.InstanceFinderLib;
using Com.HP.EVRARIA.ToolboxProxy;
using Com.HP.EVRARIA.ToolboxProxyLib;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>
    /// The toolbox window's part, as ToolboxProxyUI plays it: answers a 401 with the next
    /// credentials it was given (SetUserData), records errors and connection state, saves
    /// downloads to a temp file.
    /// </summary>
    internal class ToolboxView : IToolboxProxyDataView
    {
        /// <summary>
        /// This is set after the presenter is built, because the presenter takes the view in its
        /// constructor. _showError needs it to answer a 401.
        /// </summary>
        public ToolboxProxyPresenter Owner;
        public readonly Queue<string> Credentials = new Queue<string>();
        public readonly List<CErrorData> Errors = new List<CErrorData>();
        public readonly List<string> SaveRequests = new List<string>();
        public string SaveTo;

        public bool _connected { get; set; }
        public string _file { get; set; }
        public string _url { get; set; }

        /// <summary>
        /// The getter always returns null, because the setter serves only as the channel the
        /// presenter reports through.
        /// </summary>
        public CErrorData _showError
        {
            get { return null; }
            set
            {
                Errors.Add(value);
                // Only a 401 triggers an answer, and only while credentials remain. An empty queue
                // sends nothing, which ends the sign-in loop.
                if (value.errCode == 401 && Credentials.Count > 0)
                {
                    // The credential is passed as "Authorization=user:password".
                    Owner.SetUserData("Authorization=" + Credentials.Dequeue());
                }
            }
        }

        public string SaveFile(string uri, string filename)
        {
            // Records each request as "uri filename" and returns SaveTo as the chosen path.
            SaveRequests.Add(uri + " " + filename);
            return SaveTo;
        }

        public bool CloseUI()
        {
            return true;
        }
    }

    [Collection("DeviceService")]
    public class ToolboxProxyTests
    {
        private readonly DeviceServiceFixture m_devices;
        private readonly ToolboxView m_view = new ToolboxView();
        private readonly ToolboxProxyPresenter m_presenter;
        /// <summary>
        /// Fetched pages are expected to show links and form actions rewritten to absolute URLs
        /// under this base.
        /// </summary>
        private readonly string m_base = "http://127.0.0.21:" + DeviceServiceFixture.WebPort + "/";

        public ToolboxProxyTests(DeviceServiceFixture devices)
        {
            m_devices = devices;
            string pages = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ToolboxProxy");
            if (Directory.Exists(pages))
            {
                Directory.Delete(pages, true);
            }
            DeviceList printer = new DeviceList("Alpha Office", false, null, null);
            // The presenter gets the printer selected by name and that list's service instance.
            m_presenter = new ToolboxProxyPresenter(m_view, printer.SelectedDevice, printer.HPLJServiceInstance);
            m_view.Owner = m_presenter;
        }

        [Fact]
        public void StartPageLinkAndFormPostComeBackThroughThePresenter()
        {
            string start = m_presenter.GetWebPageFromUrl("", "", false);
            // An empty URL loads the start page, which is saved as the presenter's master file.
            Assert.Equal(m_presenter._masterFile, start);
            Assert.True(m_view._connected);
            Assert.True(m_presenter.DisplayingWebProxy);
            Assert.Contains("href=\"" + m_base + "settings.htm\"", File.ReadAllText(start));

            string info = m_presenter.GetWebPageFromUrl(m_base + "info.htm", "", false);
            Assert.Contains("Serial number: S21", File.ReadAllText(info));

            // A relative URL resolves against the printer's base, the same as the absolute form.
            string settings = m_presenter.GetWebPageFromUrl("settings.htm", "", false);
            Assert.Contains("action=\"" + m_base + "settings.htm\"", File.ReadAllText(settings));
            // The form body is URL-encoded, and the answer shows the decoded value.
            string answer = m_presenter.GetWebPageFromUrl(m_base + "settings.htm", "contact=Bob%20B&location=Lab", false);
            Assert.Contains("Contact person: Bob B", File.ReadAllText(answer));
            Assert.Empty(m_view.Errors);

            // A second presenter for the same printer, without a service instance, finds the pages
            // the first one saved and shows those instead of the live proxy.
            ToolboxProxyPresenter nextRun = new ToolboxProxyPresenter(new ToolboxView(), new DeviceList("Alpha Office", false, null, null).SelectedDevice, null);
            Assert.True(nextRun.DisplayingOldPages);
            Assert.False(nextRun.DisplayingWebProxy);
        }

        [Fact]
        public void ProtectedPageAsksUntilCredentialsFitOrTheUserCancels()
        {
            m_view.Credentials.Enqueue("admin:wrong");
            m_view.Credentials.Enqueue("admin:pw21");
            string page = m_presenter.GetWebPageFromUrl(m_base + "security.htm", "", false);
            Assert.Contains("Signed in as administrator", File.ReadAllText(page));
            // The first unauthenticated request and the wrong password each yield a 401. The
            // second credential succeeds, giving two errors.
            Assert.Equal(2, m_view.Errors.Count);
            Assert.All(m_view.Errors, e => Assert.Equal(401, e.errCode));

            ToolboxView cancelling = new ToolboxView();
            DeviceList lab = new DeviceList("Alpha Lab", false, null, null);
            ToolboxProxyPresenter presenter = new ToolboxProxyPresenter(cancelling, lab.SelectedDevice, lab.HPLJServiceInstance);
            cancelling.Owner = presenter;
            // With nothing queued the view answers nothing, so the presenter stops after one 401
            // and returns an empty path.
            Assert.Equal(string.Empty, presenter.GetWebPageFromUrl("security.htm", "", false));
            Assert.Single(cancelling.Errors);
        }

        [Fact]
        public void DownloadIsSavedWhereTheUserChoosesAndThePageStays()
        {
            m_view.SaveTo = Path.GetTempFileName();
            // A non-page resource returns an empty path so the current page stays. It is handed to
            // SaveFile with its URI and file name.
            Assert.Equal(string.Empty, m_presenter.GetWebPageFromUrl(m_base + "config.xml", "", false));
            Assert.Equal(new[] { m_base + "config.xml config.xml" }, m_view.SaveRequests);
            Assert.Contains("<Configuration>", File.ReadAllText(m_view.SaveTo));
            File.Delete(m_view.SaveTo);
        }

        [Fact]
        public void MissingPageAndForeignUrlShowNoPage()
        {
            Assert.Equal(string.Empty, m_presenter.GetWebPageFromUrl(m_base + "nothing.htm", "", false));
            Assert.Equal(404, m_view.Errors[0].errCode);
            // A URL on another printer's host is not fetched and adds no error, so only the 404
            // remains.
            Assert.Equal(string.Empty, m_presenter.GetWebPageFromUrl("http://127.0.0.22:" + DeviceServiceFixture.WebPort + "/", "", false));
            Assert.Single(m_view.Errors);
        }

        [Fact]
        public void PrinterThatStopsAnsweringIsReportedDisconnected()
        {
            // Stops the fixture's printers. The finally block restarts them on the fixture's ports
            // for other tests sharing the fixture.
            m_devices.Service.StopPrinters();
            try
            {
                Assert.Equal(string.Empty, m_presenter.GetWebPageFromUrl("", "", false));
                Assert.False(m_view._connected);
                // The lost connection comes back as error code 904 with _connected cleared.
                Assert.Equal(904, m_view.Errors[0].errCode);
            }
            finally
            {
                m_devices.Service.StartPrinters(DeviceServiceFixture.WebPort, DeviceServiceFixture.RawPort);
            }
        }
    }
}
