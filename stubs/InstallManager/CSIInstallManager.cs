// STAND-IN for the installer's install engine (driver store, print queues, PnP, network
// discovery, printer Wi-Fi set-up), which is Windows and printer work that is not rebuilt here.
// It holds the state the wizard's pages read and write, reports the product, features, launch
// items, printers and Wi-Fi networks of a data file (installmanager.xml), and runs each phase on
// a worker thread that raises StatusEvent steps and then the phase's completion event, as the
// wizard's pages expect. It installs nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;

namespace IXVEVO.InstallManager.CSI
{
    public class CSIInstallManager : IInstallManager
    {
        private readonly ILogger m_logger;
        private readonly InstallManagerData m_data;
        private readonly List<string> m_userErrors = new List<string>();
        private volatile bool m_stopDiscovery;
        private volatile bool m_stopPnP;
        private volatile bool m_listeningForPnP;
        private DeviceConnectionType m_connectionSelection;

        /// <summary>
        /// Reads the data file and starts with the installation's choices unset.
        /// </summary>
        public CSIInstallManager(ILogger logger, string dataFile)
        {
            m_logger = logger;
            using (StreamReader reader = new StreamReader(dataFile))
            {
                m_data = (InstallManagerData)new XmlSerializer(typeof(InstallManagerData)).Deserialize(reader);
            }
            ConnectionState = new ConnectionState();
            DiscoverySelection = new DeviceDiscoverySelection();
            InstallFeaturesSelected = m_data.InstallFeatures.Where(f => f.IsSelected).Select(f => f.Clone()).ToList();
            PostInstallFeaturesSelected = m_data.PostInstallFeatures.Where(f => f.IsSelected).Select(f => f.Clone()).ToList();
            DiscoveredDevices = new List<Installer_NetworkPrinter>();
            VsaCodes = new List<WirelessVSACode>();
            UploadInstallReportSelection = true;
            IsWirelessReConfig = m_data.WirelessReConfig;
            if (m_data.UsbPrinterConnected)
            {
                ConnectionState.AddState(ConnectionStatusType.UsbPresent | ConnectionStatusType.UsbCableConnected);
            }
            // The data file names its launch items' files and commands beside itself.
            Uri folder = new Uri(Path.GetFullPath(dataFile));
            InstallationInfoData items = m_data.Installation;
            foreach (LaunchActionItem item in new[] { items.FiViSpiInfoLaunchItem, items.InternetInfoLaunchItem, items.InstallReportUploaderItem, items.PrepareToInstallContentLaunchItem }
                .Concat(m_data.NavigationPages.SelectMany(p => p.LaunchItems)).Where(i => i != null))
            {
                item.FileName = item.FileName != null ? new Uri(folder, item.FileName).LocalPath : null;
                item.URL = item.URL != null ? new Uri(folder, item.URL).AbsoluteUri : null;
                item.CommandPath = item.CommandPath != null ? new Uri(folder, item.CommandPath).LocalPath : null;
            }
        }

        #region Events

        public event EventHandler StatusEvent;
        public event EventHandler NetworkDeviceDiscoveryComplete;
        public event EventHandler SystemChecksComplete;
        public event EventHandler PrepareToInstallComplete;
        public event EventHandler InstallComplete;
        public event EventHandler UninstallComplete;
        public event EventHandler PostInstallComplete;
        public event EventHandler WsowComplete;
        public event EventHandler PnPConnectStart;
        public event EventHandler PnPConnectComplete;
        public event EventHandler PnPDisconnect;

        #endregion

        #region Choices of the user

        public bool AllowWirelessCredentialGathering { get; set; }
        public bool AllowWirelessCredentialGatheringUserConfirmed { get; set; }
        /// <summary>
        /// The data file's USB printer is on its cable: choosing USB reports its plug and play,
        /// choosing Wi-Fi finds it present for the set-up over USB.
        /// </summary>
        public DeviceConnectionType ConnectionSelection
        {
            get { return m_connectionSelection; }
            set
            {
                m_connectionSelection = value;
                if (m_data.UsbPrinterConnected && value == DeviceConnectionType.USB)
                {
                    ListenForPnPEvents();
                }
                else if (m_data.UsbPrinterConnected && value == DeviceConnectionType.Wireless)
                {
                    ConnectionState.AddState(ConnectionStatusType.UsbPresent | ConnectionStatusType.UsbCableConnected);
                }
            }
        }
        public DeviceDiscoverySelection DiscoverySelection { get; set; }
        public List<CustomerVisibleFeature> InstallFeaturesSelected { get; set; }
        public List<CustomerVisibleFeature> PostInstallFeaturesSelected { get; set; }
        public bool IsNetworkHWFirst { get; set; }
        public bool IsNetworkHWFirstDeviceNotFound { get; set; }
        public Installer_NetworkPrinter NetworkDeviceToInstall { get; set; }
        public bool PonyExpressAvailable { get; set; }
        public bool PonyExpressSelection { get; set; }
        public bool UploadInstallReportSelection { get; set; }
        public WiFiNetworkArchitecture SelectedWifiNetwork { get; set; }
        public List<WiFiNetworkArchitecture> CashedDiscoveredWifiList { get; set; }
        public List<WirelessVSACode> VsaCodes { get; set; }
        public OptInModelType WebServicesOptInSelection { get; set; }
        public bool WsowExceptionCaught { get; set; }
        public bool YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork { get; set; }
        public bool IsMinimumInstall { private get; set; }

        #endregion

        #region State

        public IConnectionState ConnectionState { get; private set; }
        public ProductInformationData ProductInfo { get { return m_data.Product; } }
        public InstallationInfoData InstallationInfo { get { return m_data.Installation; } }
        public IEnumerable<NavigationPageItem> NavigationPages { get { return m_data.NavigationPages; } }
        public List<CustomerVisibleFeature> InstallFeaturesAvailable { get { return m_data.InstallFeatures; } }
        public IEnumerable<CustomerVisibleFeature> PostInstallFeaturesAvailable { get { return m_data.PostInstallFeatures; } }
        public List<Installer_NetworkPrinter> DiscoveredDevices { get; private set; }
        public IEnumerable<WiFiNetworkArchitecture> CachedPcWifiProfileList { get; private set; }
        public WiFiNetworkArchitecture CurrentWiFiNetwork { get; private set; }
        public Installer_NetworkPrinter WsowDeviceNetworkAttributes { get; private set; }
        public string NetworkModelFilter { get { return m_data.ModelFilter; } }
        public int InstallPercentComplete { get; private set; }
        public int NetworkDeviceDiscoveryPercentComplete { get; private set; }
        public int PnPPercentComplete { get; private set; }
        public int PrepareToInstallPercentComplete { get; private set; }
        public int SystemChecksPercentComplete { get; private set; }
        public int UninstallPercentComplete { get; private set; }
        public bool AlreadyTriedWsow { get; private set; }
        public bool HasConnections { get { return m_data.Connections.Count > 0; } }
        public bool HasOnlyUSBConnection { get { return m_data.Connections.All(c => c == DeviceConnectionType.USB); } }
        public bool IsUninstallComplete { get; private set; }
        public bool IsWsowSupported { get { return m_data.WsowSupported; } }
        public bool LastDeviceDiscoveryStopped { get { return m_stopDiscovery; } }
        public bool IsIPv4Available { get { return m_data.IPv4Available; } }
        public bool IsIPv6Available { get { return m_data.IPv6Available; } }
        public bool IsUserErrorPresent { get { lock (m_userErrors) return m_userErrors.Count > 0; } }
        public bool IsPnPStarted { get; private set; }
        public bool IsPnPComplete { get; private set; }
        public bool IsHWFirst { get { return m_data.HWFirst; } }
        public bool IsReLaunch { get { return m_data.ReLaunch; } }
        public bool IsReConnect { get { return m_data.ReConnect; } }
        public bool IsWirelessReConfig { get; set; }
        public bool IsInstallComplete { get; private set; }
        public bool IsPostInstallComplete { get; private set; }
        public bool IsDocumentationOnlyInstall { get { return m_data.DocumentationOnly; } }
        public bool IsForcedMinimumInstall { get { return m_data.ForcedMinimumInstall; } }
        public bool ShowPrepareToInstallContent { get { return m_data.ShowPrepareToInstallContent; } }
        public bool IsRebootNeeded { get { return m_data.RebootNeeded; } }
        public bool IsEthernetCableConnected { get { return m_data.EthernetCableConnected; } }
        public bool DoesDeviceHaveWireless { get { return m_data.DeviceHasWireless; } }
        public bool IsDeviceAssociatedWithWifiNetwork { get; private set; }

        /// <summary>
        /// The connections the product supports.
        /// </summary>
        public List<DeviceConnectionType> ConnectionsSupported { get { return m_data.Connections; } }

        #endregion

        #region Phases

        public ReturnStatusType RunSystemChecks(bool async)
        {
            return RunPhase("SystemChecks", StatusEventType.ScanningSystemForCompatibility, 4, p => SystemChecksPercentComplete = p, () => SystemChecksComplete);
        }

        public ReturnStatusType PrepareToInstall(bool async)
        {
            return RunPhase("PrepareToInstall", StatusEventType.PreparingToInstallInProgress, 5, p => PrepareToInstallPercentComplete = p, () => PrepareToInstallComplete);
        }

        public ReturnStatusType Install(bool async, Installer_NetworkPrinter device)
        {
            m_logger.LogInfo("Install for " + ConnectionSelection + (device != null ? " printer " + device.IPv4Address : string.Empty), LogCat.InstallManager);
            return RunPhase("Install", StatusEventType.InstallInProgress, 8, p => InstallPercentComplete = p, () => InstallComplete,
                () => IsInstallComplete = true);
        }

        public ReturnStatusType Uninstall(bool async)
        {
            return RunPhase("Uninstall", StatusEventType.UninstallInProgress, 5, p => UninstallPercentComplete = p, () => UninstallComplete,
                () => IsUninstallComplete = true);
        }

        public void PostInstall(bool async)
        {
            RunPhase("PostInstall", StatusEventType.PerformingPostInstallTasks, 3, p => { }, () => PostInstallComplete,
                () => IsPostInstallComplete = true);
        }

        /// <summary>
        /// Runs a phase of steps on a worker thread: a StatusEvent per step, then the completion
        /// event; the phase named by the data file's FailPhase ends in FinishedFailError with its
        /// user error.
        /// </summary>
        private ReturnStatusType RunPhase(string name, StatusEventType type, int steps, Action<int> percent,
            Func<EventHandler> completion, Action succeeded = null)
        {
            m_logger.LogInfo(name + " started", LogCat.InstallManager);
            new Thread(() =>
            {
                for (int step = 1; step <= steps; step++)
                {
                    Thread.Sleep(m_data.StepMilliseconds);
                    percent(100 * step / steps);
                    Raise(StatusEvent, new StatusEventData { EventType = type, CurrentStatus = ReturnStatusType.OperationPending, CurrentStep = step, NumberOfSteps = steps });
                }
                ReturnStatusType status = ReturnStatusType.Success;
                if (name == m_data.FailPhase)
                {
                    AddUserError(m_data.FailMessage);
                    status = ReturnStatusType.FinishedFailError;
                }
                else if (succeeded != null)
                {
                    succeeded();
                }
                m_logger.LogInfo(name + " finished: " + status, LogCat.InstallManager);
                Raise(completion(), new CompletionEventData { EventType = type, Status = status });
            }) { IsBackground = true, Name = name }.Start();
            return ReturnStatusType.OperationPending;
        }

        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public ReturnStatusType RebootNow(int seconds)
        {
            m_logger.LogInfo("Reboot asked for in " + seconds + " seconds; the stand-in does not restart the machine", LogCat.InstallManager);
            return ReturnStatusType.Success;
        }

        #endregion

        #region Network discovery

        /// <summary>
        /// Searches the data file's network printers by the given address (all printers of the
        /// model filter for DiscoveryAll) on a worker thread.
        /// </summary>
        public ReturnStatusType StartNetworkDeviceDiscovery(string modelFilter, string address, DeviceDiscoveryType type)
        {
            m_stopDiscovery = false;
            m_logger.LogInfo("Discovery by " + type + " " + address, LogCat.InstallManager);
            new Thread(() =>
            {
                List<Installer_NetworkPrinter> found = new List<Installer_NetworkPrinter>();
                List<Installer_NetworkPrinter> printers = m_data.NetworkPrinters;
                for (int i = 0; i < printers.Count && !m_stopDiscovery; i++)
                {
                    Thread.Sleep(m_data.StepMilliseconds);
                    if (Matches(printers[i], modelFilter, address, type))
                    {
                        found.Add(printers[i]);
                    }
                    NetworkDeviceDiscoveryPercentComplete = 100 * (i + 1) / printers.Count;
                    Raise(StatusEvent, new StatusEventData { EventType = StatusEventType.NetworkDeviceDiscoveryInProgress, CurrentStatus = ReturnStatusType.OperationPending, CurrentStep = i + 1, NumberOfSteps = printers.Count });
                }
                lock (DiscoveredDevices)
                {
                    DiscoveredDevices.Clear();
                    DiscoveredDevices.AddRange(found);
                }
                m_logger.InstallReportInfo("PrintersDiscovered" + ConnectionSelection + "=" + found.Count);
                Raise(NetworkDeviceDiscoveryComplete, new CompletionEventData
                {
                    EventType = StatusEventType.NetworkDiscoveryComplete,
                    Status = m_stopDiscovery ? ReturnStatusType.Cancelled : ReturnStatusType.Success
                });
            }) { IsBackground = true, Name = "Discovery" }.Start();
            return ReturnStatusType.OperationPending;
        }

        private static bool Matches(Installer_NetworkPrinter printer, string modelFilter, string address, DeviceDiscoveryType type)
        {
            if (!string.IsNullOrEmpty(modelFilter) && (printer.ModelName ?? string.Empty).IndexOf(modelFilter, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }
            switch (type)
            {
                case DeviceDiscoveryType.IPv4Address:
                    return printer.IPv4Address == address;
                case DeviceDiscoveryType.IPv6Address:
                    return !string.IsNullOrEmpty(address) && (printer.IPv6Addresses ?? string.Empty).Split(',').Contains(address, StringComparer.OrdinalIgnoreCase);
                case DeviceDiscoveryType.Hostname:
                    return string.Equals(printer.HostName, address, StringComparison.OrdinalIgnoreCase);
                case DeviceDiscoveryType.Hardware:
                    return MacDigits(printer.HardwareAddress) == MacDigits(address);
                default:
                    return true;
            }
        }

        private static string MacDigits(string mac)
        {
            return Regex.Replace(mac ?? string.Empty, "[^0-9A-Fa-f]", string.Empty).ToUpperInvariant();
        }

        public void StopNetworkDeviceDiscovery()
        {
            m_stopDiscovery = true;
        }

        public List<Installer_NetworkPrinter> GetDiscoveredNetworkDevices()
        {
            lock (DiscoveredDevices)
            {
                return new List<Installer_NetworkPrinter>(DiscoveredDevices);
            }
        }

        /// <summary>
        /// WPS search: a discovery of every printer of the model filter.
        /// </summary>
        public void StartWPSSearch(int timeoutPeriod, int timeoutInterval, int timeoutBuffer)
        {
            StartNetworkDeviceDiscovery(NetworkModelFilter, null, DeviceDiscoveryType.DiscoveryAll);
        }

        public void StopWPSSearch()
        {
            StopNetworkDeviceDiscovery();
        }

        public Installer_NetworkPrinter SearchForMatchingDevice(int retries, Installer_NetworkPrinter device, string modelFilter)
        {
            return m_data.NetworkPrinters.FirstOrDefault(p => device != null && Matches(p, modelFilter, device.HardwareAddress, DeviceDiscoveryType.Hardware));
        }

        #endregion

        #region USB (PnP)

        /// <summary>
        /// Watches for the USB printer: when the data file has one connected, the connection
        /// starts and completes on a worker thread, once while listening.
        /// </summary>
        public ReturnStatusType ListenForPnPEvents()
        {
            m_stopPnP = false;
            if (!m_data.UsbPrinterConnected || m_listeningForPnP)
            {
                return ReturnStatusType.OperationPending;
            }
            m_listeningForPnP = true;
            new Thread(() =>
            {
                Thread.Sleep(m_data.StepMilliseconds);
                if (m_stopPnP)
                {
                    return;
                }
                IsPnPStarted = true;
                Raise(PnPConnectStart, new CompletionEventData { EventType = StatusEventType.PnPConnectInProgress, Status = ReturnStatusType.OperationPending });
                for (int step = 1; step <= 4 && !m_stopPnP; step++)
                {
                    Thread.Sleep(m_data.StepMilliseconds);
                    PnPPercentComplete = 25 * step;
                    Raise(StatusEvent, new StatusEventData { EventType = StatusEventType.PnPDeviceConnectionInProgress, CurrentStatus = ReturnStatusType.OperationPending, CurrentStep = step, NumberOfSteps = 4 });
                }
                IsPnPComplete = !m_stopPnP;
                Raise(PnPConnectComplete, new CompletionEventData
                {
                    EventType = StatusEventType.PnPDeviceConnectionInProgress,
                    Status = m_stopPnP ? ReturnStatusType.Cancelled : ReturnStatusType.Success
                });
            }) { IsBackground = true, Name = "PnP" }.Start();
            return ReturnStatusType.OperationPending;
        }

        public void StopListeningForPnPEvents()
        {
            m_stopPnP = true;
            m_listeningForPnP = false;
        }

        public bool IsSmartInstallDeviceConnected(bool refresh)
        {
            return m_data.SmartInstallDeviceConnected;
        }

        public bool SwitchConnectedSmartInstallDevice()
        {
            return m_data.SmartInstallDeviceConnected;
        }

        public void DisconnectSmartInstallDevice()
        {
            m_logger.LogInfo("SmartInstall device disconnected", LogCat.InstallManager);
        }

        public void UninstallUSBSOWPrintQueue()
        {
            m_logger.LogInfo("USB set-up print queue removed", LogCat.InstallManager);
        }

        public void RemoveAllUSBEndPoints()
        {
            m_logger.LogInfo("USB end points removed", LogCat.InstallManager);
        }

        public void RemovePrintEndPointsForSmartInstall()
        {
            m_logger.LogInfo("SmartInstall end points removed", LogCat.InstallManager);
        }

        public void UninstallPrintQueues()
        {
            m_logger.LogInfo("Print queues removed", LogCat.InstallManager);
        }

        public void ReLockPort()
        {
        }

        #endregion

        #region Wi-Fi

        public ReturnStatusType TurnOnRadio()
        {
            return m_data.DeviceHasWireless ? ReturnStatusType.Success : ReturnStatusType.OperationFail;
        }

        /// <summary>
        /// The Wi-Fi networks the printer sees.
        /// </summary>
        public List<WiFiNetworkArchitecture> GetDiscoveredWifiNetworks()
        {
            return m_data.WifiNetworks.Select(Network).ToList();
        }

        /// <summary>
        /// The network the printer is on, if any.
        /// </summary>
        public void SetCurrentWiFiNetwork()
        {
            WifiNetwork current = m_data.WifiNetworks.FirstOrDefault(n => n.PrinterIsOnIt);
            CurrentWiFiNetwork = current != null ? Network(current) : null;
            IsDeviceAssociatedWithWifiNetwork = current != null;
        }

        /// <summary>
        /// The PC's active Wi-Fi profile, with its key.
        /// </summary>
        public WiFiNetworkArchitecture GetActiveWifiProfile()
        {
            WifiNetwork profile = m_data.WifiNetworks.FirstOrDefault(n => n.Ssid == m_data.PcWifiProfile);
            if (profile == null)
            {
                return null;
            }
            WiFiNetworkArchitecture network = Network(profile);
            network.SetPassword(profile.Key);
            return network;
        }

        public void SetupPCWifiProfileList(WiFiNetworkArchitecture network)
        {
            CachedPcWifiProfileList = network != null ? new List<WiFiNetworkArchitecture> { network } : new List<WiFiNetworkArchitecture>();
        }

        /// <summary>
        /// Puts the printer on the network when the key fits; otherwise the failed rule is kept
        /// for GetVSACodes.
        /// </summary>
        public void AssociateWithANetwork(WiFiNetworkArchitecture network)
        {
            WifiNetwork known = m_data.WifiNetworks.FirstOrDefault(n => n.Ssid == network.AccessPointSSID);
            bool fits = known != null && (known.Encryption == WiFiEncryptionType.OPEN || known.Key == network.Password);
            VsaCodes = fits ? new List<WirelessVSACode>() : new List<WirelessVSACode> { new WirelessVSACode { RuleNumber = "01" } };
            IsDeviceAssociatedWithWifiNetwork = fits;
            if (fits)
            {
                m_data.WifiNetworks.ForEach(n => n.PrinterIsOnIt = n == known);
                ConnectionState.AddState(ConnectionStatusType.IsWirelessConnected);
            }
            m_logger.LogInfo("Printer " + (fits ? "joined " : "could not join ") + network.AccessPointSSID, LogCat.WifiConfig);
        }

        public List<WirelessVSACode> GetVSACodes()
        {
            return VsaCodes;
        }

        /// <summary>
        /// The network attributes of the printer being set up: the data file's first printer.
        /// </summary>
        public Installer_NetworkPrinter GetDeviceNetworkAttributes()
        {
            return m_data.NetworkPrinters.FirstOrDefault();
        }

        public bool WsowPrerequisitesMet()
        {
            return m_data.WsowSupported && m_data.PcWifiProfile != null;
        }

        /// <summary>
        /// Wireless set-up of a wireless printer: joins it to the PC's active network.
        /// </summary>
        public bool DoWirelessSetupOfWireless()
        {
            AlreadyTriedWsow = true;
            WiFiNetworkArchitecture profile = GetActiveWifiProfile();
            if (profile != null)
            {
                AssociateWithANetwork(profile);
            }
            WsowDeviceNetworkAttributes = IsDeviceAssociatedWithWifiNetwork ? GetDeviceNetworkAttributes() : null;
            return IsDeviceAssociatedWithWifiNetwork;
        }

        /// <summary>
        /// The stand-in's Wi-Fi set-up is done when DoWirelessSetupOfWireless returns, so it
        /// raises no WsowComplete of its own.
        /// </summary>
        public void ListenForWsowEvents()
        {
        }

        public void StopListeningForWsowEvents()
        {
        }

        private WiFiNetworkArchitecture Network(WifiNetwork n)
        {
            return new WiFiNetworkArchitecture(m_logger)
            {
                AccessPointSSID = n.Ssid,
                AccessPointBSSID = n.Bssid,
                AccessPointEncryptionType = n.Encryption,
                AccessPointSignalStrength = n.Signal,
                AccessPointCompatibility = WiFiCompatibility.Compatible
            };
        }

        #endregion

        #region User errors and messages

        public void CreateUIReadyEvent(bool ready, string message)
        {
            m_logger.LogInfo("UI ready: " + ready + " " + message, LogCat.InstallManager);
        }

        public List<string> GetUserErrors()
        {
            lock (m_userErrors)
            {
                return new List<string>(m_userErrors);
            }
        }

        public string GetUserErrorTitle()
        {
            return IsUserErrorPresent ? ProductInfo.Title : string.Empty;
        }

        public void SetUserError(UserError error)
        {
            AddUserError(error.ToString());
        }

        private void AddUserError(string error)
        {
            lock (m_userErrors)
            {
                m_userErrors.Add(error);
            }
            m_logger.LogError("User error: " + error, LogCat.InstallManager);
        }

        #endregion

        #region Address checks

        /// <summary>
        /// A dotted IPv4 address of four numbers 0-255.
        /// </summary>
        public bool IsValidIPAddress(string text)
        {
            IPAddress address;
            return text != null && Regex.IsMatch(text, @"^\d{1,3}(\.\d{1,3}){3}$") &&
                   IPAddress.TryParse(text, out address) && address.AddressFamily == AddressFamily.InterNetwork;
        }

        public bool IsValidIPv6Address(string text)
        {
            IPAddress address;
            return text != null && text.Contains(":") && IPAddress.TryParse(text, out address) && address.AddressFamily == AddressFamily.InterNetworkV6;
        }

        /// <summary>
        /// A host name of letters, digits and hyphens in dot-separated labels of up to 63
        /// characters, not starting or ending with a hyphen; 253 characters at most.
        /// </summary>
        public bool IsValidIPHostname(string text)
        {
            return text != null && text.Length <= 253 &&
                   Regex.IsMatch(text, @"^(?!-)[A-Za-z0-9-]{1,63}(?<!-)(\.(?!-)[A-Za-z0-9-]{1,63}(?<!-))*$");
        }

        /// <summary>
        /// Six hex pairs, joined by ':' or '-' or not at all.
        /// </summary>
        public bool IsValidMACAddress(string text)
        {
            return text != null && Regex.IsMatch(text, @"^([0-9A-Fa-f]{2}[:-]){5}[0-9A-Fa-f]{2}$|^[0-9A-Fa-f]{12}$");
        }

        #endregion
    }
}
