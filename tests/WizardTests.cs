/*
 * Tests the CSI installer wizard without WPF. It covers WizardFlow's page order, ActionInvoker's
 * rules for invoking view-model actions, and individual page view models backed by a
 * CSIInstallManager loaded from installmanager.xml beside the test binaries. WizardFlow is checked
 * as functions of page name and install phase. ActionInvoker is called by method name, with a Page
 * class offering a plain, an asynchronous and a guarded action. WizardPageTests builds each page
 * through Page<T>, runs the page's own actions, then reads NextPage or the manager's state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Caliburn.PresentationFramework.Actions;
using Caliburn.PresentationFramework.Filters;
using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;
using IXVEVO.InstallManager.CSI;
using IXVEVO.UserInterface.CSI.ViewModel;
using Xunit;

namespace FrontEnd.Tests
{
    public class WizardFlowTests
    {
        [Fact]
        public void StartPageDependsOnRelaunchAndDocumentationOnly()
        {
            // With relaunch set the wizard starts at ReLaunchPage, and otherwise the second flag
            // chooses NavigationPage or WelcomePage.
            Assert.Equal("ReLaunchPage", WizardFlow.StartPage(true, true));
            Assert.Equal("NavigationPage", WizardFlow.StartPage(false, true));
            Assert.Equal("WelcomePage", WizardFlow.StartPage(false, false));
        }

        [Fact]
        public void PagesWithoutNextPageFollowTheInstallOrder()
        {
            string page = "WelcomePage";
            string order = page;
            // Four steps from WelcomePage while not installing trace the main order; the third
            // step reaches PreparingToInstallPage.
            for (int i = 0; i < 4; i++)
            {
                page = WizardFlow.NextPage(page, InstallPhaseType.NotInstalling);
                order += " " + page;
            }
            Assert.Equal("WelcomePage AgreeToInstallPage SystemChecksPage PreparingToInstallPage ConnectionChoicePage", order);
            Assert.Equal("PleaseWaitPage", WizardFlow.NextPage("DirectConnectPage", InstallPhaseType.ConnectTheDevice));
            Assert.Equal("InstallCompletePage", WizardFlow.NextPage("PleaseWaitWifiPage", InstallPhaseType.Install));
            Assert.Equal("PleaseWaitWifiPage", WizardFlow.NextPage("WifiManualSSIDPage", InstallPhaseType.Install));
            Assert.Equal("PleaseWaitPage", WizardFlow.NextPage("DisconnectEthernetPage", InstallPhaseType.Install));
            Assert.Equal("PleaseWaitPage", WizardFlow.NextPage("ReconnectUSBPage", InstallPhaseType.Install));
            Assert.Equal("ConnectionChoicePage", WizardFlow.NextPage("DeviceNotWirelessPage", InstallPhaseType.Install));
            // Null means the page has no next page.
            Assert.Null(WizardFlow.NextPage("NavigationPage", InstallPhaseType.NotInstalling));
            Assert.Equal("ExitPage", WizardFlow.NextPage("InstallCompletePage", InstallPhaseType.Complete));
            Assert.Equal("ExitPage", WizardFlow.NextPage("ErrorPage", InstallPhaseType.Error));
            Assert.Null(WizardFlow.NextPage("ExitPage", InstallPhaseType.Exit));
        }

        [Fact]
        public void PagesOfAgreeToInstallLeadBackToIt()
        {
            foreach (string page in new[] { "SoftwareToInstallPage", "InstallOptionsPage", "InternetConnectionSettingsPage", "InternetConnectionUsagePage", "FiViSpyInfoPage", "WSOptInPage" })
            {
                Assert.Equal("AgreeToInstallPage", WizardFlow.NextPage(page, InstallPhaseType.NotInstalling));
                // These option pages go back to AgreeToInstallPage rather than the page passed in.
                // DiscoveryProgressPage returns the page it is given.
                Assert.Equal("AgreeToInstallPage", WizardFlow.PreviousPage(page, "WelcomePage"));
            }
            Assert.Equal("ConnectionChoicePage", WizardFlow.PreviousPage("DiscoveryProgressPage", "ConnectionChoicePage"));
        }
    }

    public class ActionInvokerTests
    {
        public class Page
        {
            /// <summary>
            /// Thread ids show where each action ran.
            /// </summary>
            public int PlainThread;
            public int AsyncThread;
            public bool BlockedWhileRunning;
            public bool CanRefresh { get; set; }
            public int Refreshed;
            /// <summary>
            /// Set at the end of the async action, so the test can wait for the worker to finish.
            /// </summary>
            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            public void Plain(bool flag) { PlainThread = Thread.CurrentThread.ManagedThreadId; }

            /// <summary>
            /// Marked to run off the caller's thread with IsInteractionBlocked set for its
            /// duration.
            /// </summary>
            [AsyncAction(BlockInteraction = true)]
            public void UpdateProgress()
            {
                AsyncThread = Thread.CurrentThread.ManagedThreadId;
                // Reading the flag inside the action captures its value while the action is
                // running.
                BlockedWhileRunning = ActionInvoker.IsInteractionBlocked;
                Done.Set();
            }

            /// <summary>
            /// Preview names the guard property, and Run returns false without calling Refresh
            /// while the guard is false.
            /// </summary>
            [Preview("CanRefresh")]
            public void Refresh() { Refreshed++; }
        }

        [Fact]
        public void AsyncActionsRunOnAWorkerWithInteractionBlocked()
        {
            Page page = new Page();
            // Arguments after the name are passed to the action. A plain action runs synchronously
            // on the calling thread.
            Assert.True(ActionInvoker.Run(page, "Plain", true));
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, page.PlainThread);

            // Run returns once the async action has started, so the test waits on Done for it to
            // finish.
            Assert.True(ActionInvoker.Run(page, "UpdateProgress"));
            Assert.True(page.Done.WaitOne(5000));
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, page.AsyncThread);
            Assert.True(page.BlockedWhileRunning);
            // The flag may clear only after Done is set, so the test spins up to 5 seconds before
            // asserting.
            SpinWait.SpinUntil(() => !ActionInvoker.IsInteractionBlocked, 5000);
            Assert.False(ActionInvoker.IsInteractionBlocked);
        }

        [Fact]
        public void PreviewedActionsRunOnlyWhileTheirGuardHolds()
        {
            Page page = new Page();
            Assert.False(ActionInvoker.Run(page, "Refresh"));
            page.CanRefresh = true;
            Assert.True(ActionInvoker.Run(page, "Refresh"));
            // A count of one shows that the refused call never ran.
            Assert.Equal(1, page.Refreshed);
        }
    }

    /// <summary>
    /// A logger that discards every message, given to the install manager and to each page.
    /// </summary>
    internal class SilentLog : ILogger
    {
        public void LogVerbose(string message, LogCat category) { }
        public void LogVerbose(string message, LogCat category, LogVerb verbosity) { }
        public void LogInfo(string message, LogCat category) { }
        public void LogWarning(string message, LogCat category) { }
        public void LogError(string message, LogCat category) { }
        public void LogError(Exception exception, LogCat category) { }
        public void InstallReportInfo(string keyEqualsValue) { }
        public void PerfReportTrace(string marker, bool flag) { }
    }

    /// <summary>
    /// Wizard pages with the install engine the host hands in (the stand-in and its
    /// installmanager.xml), run as their views run them, without WPF.
    /// </summary>
    public class WizardPageTests
    {
        /// <summary>
        /// Each test gets its own instance and therefore its own manager, so added features,
        /// connection state and wifi choices do not leak between tests.
        /// </summary>
        private readonly CSIInstallManager m_installManager =
            new CSIInstallManager(new SilentLog(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installmanager.xml"));

        private T Page<T>() where T : CSIPageViewModelBase, new()
        {
            // Both properties are set in the initializer, before the test touches the page.
            return new T { InstallManager = m_installManager, Logger = new SilentLog() };
        }

        [Fact]
        public void CriticalFeaturesComeFirstInTheirOrderOnEveryRead()
        {
            // The added critical feature is appended after those loaded from the file.
            m_installManager.InstallFeaturesAvailable.Add(new CustomerVisibleFeature { Name = "Fax driver", IsCritical = true });
            SoftwareToInstallPageViewModel page = Page<SoftwareToInstallPageViewModel>();
            string[] expected = { "Printer driver", "Fax driver", "Scan software", "IXVEVO Product Improvement Study" };
            // Critical features are listed first, then the rest. Reading twice shows that each
            // read yields the same order.
            Assert.Equal(expected, page.Features.Select(f => f.Name));
            Assert.Equal(expected, page.Features.Select(f => f.Name));
        }

        [Fact]
        public void WifiSetUpOverUsbTakesThePcsActiveNetworkWithItsKey()
        {
            // After the connection choice page with wireless chosen, UpdateProgress sends setup to
            // AutoCredentialsPage and copies the PC's active network and key into
            // SelectedWifiNetwork.
            m_installManager.ConnectionState.SetState(ConnectionStatusType.ConnectionChoicePageVisited);
            m_installManager.ConnectionSelection = DeviceConnectionType.Wireless;
            PleaseWaitPageViewModel page = Page<PleaseWaitPageViewModel>();
            page.UpdateProgress();
            Assert.Equal("AutoCredentialsPage", page.NextPage);
            Assert.Equal("Office", m_installManager.SelectedWifiNetwork.AccessPointSSID);
            Assert.Equal("office-key", m_installManager.SelectedWifiNetwork.Password);
        }

        [Fact]
        public void WifiListWithoutASelectionLeadsToManualEntry()
        {
            m_installManager.CashedDiscoveredWifiList = new List<WiFiNetworkArchitecture>();
            WifiNetworksFoundPageViewModel page = Page<WifiNetworksFoundPageViewModel>();
            Assert.Empty(page.DiscoveredNetworks);
            // With an empty list and no selection, Next leads to manual SSID entry.
            page.SelectedNetwork = null;
            Assert.Equal("WifiManualSSIDPage", page.NextPage);

            m_installManager.AssociateWithANetwork(new WiFiNetworkArchitecture(new SilentLog()) { AccessPointSSID = "Guests" });
            m_installManager.SetCurrentWiFiNetwork();
            // Associating with a network and making it current leaves this page's list empty, so
            // ManualSSID still leads to manual entry.
            Assert.Empty(page.DiscoveredNetworks);
            page.ManualSSID(false);
            Assert.Equal("WifiManualSSIDPage", page.NextPage);
        }

        [Fact]
        public void ManualEntryUnlocksANetworkOfUnknownSecurity()
        {
            m_installManager.SelectedWifiNetwork = new WiFiNetworkArchitecture(new SilentLog())
            {
                AccessPointSSID = "Lab", AccessPointEncryptionType = WiFiEncryptionType.UNKNOWN
            };
            WifiManualSSIDPageViewModel page = Page<WifiManualSSIDPageViewModel>();
            // OnPageLoad decides the lock. With unknown encryption, the SSID and encryption type
            // stay editable.
            page.OnPageLoad();
            Assert.False(page.LockSSIDAndEncType);
        }

        [Fact]
        public void ReconfigureSearchRetriesByTheIPv4AddressAfterTheHardwareAddress()
        {
            m_installManager.ConnectionState.SetState(ConnectionStatusType.ExpectedStateNetwork);
            // The search tries the hardware address first and can fall back to the IPv4 address.
            m_installManager.DiscoverySelection = new DeviceDiscoverySelection
            {
                DiscoverySelectionType = DeviceDiscoveryType.Hardware, HardwareAddress = "00:1B:78:00:00:99", IPv4Address = "127.0.0.12"
            };
            DiscoveryProgressPageViewModel page = Page<DiscoveryProgressPageViewModel>();
            ManualResetEvent settled = new ManualResetEvent(false);
            // Discovery finishes on its own, and a change of DiscoveryProgressExpired marks that
            // it has settled.
            page.PropertyChanged += (s, e) => { if (e.PropertyName == "DiscoveryProgressExpired") settled.Set(); };
            page.UpdateProgress();
            Assert.True(settled.WaitOne(10000));
            Assert.Equal("DisconnectUSBPage", page.NextPage);
            // The device is found by its IPv4 address, and the expected network state leads on to
            // DisconnectUSBPage.
            Assert.Equal("127.0.0.12", m_installManager.NetworkDeviceToInstall.IPv4Address);
        }
    }
}
