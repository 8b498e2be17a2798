/*
 * The contract the wizard's view models use to drive the install engine: settable members carry
 * the user's choices in, get-only members report state and progress out, and the operations start
 * phases or act on devices and Wi-Fi networks. CSIViewModel picks its first page from IsReLaunch
 * and IsDocumentationOnlyInstall, reads ProductInfo.Title and NavigationPages for its own display,
 * combines IsRebootNeeded into every page it shows, and writes the wireless credential consent and
 * IsWirelessReConfig.
 */
using System;
using System.Collections.Generic;
using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;

namespace IXVEVO.InstallManager.CSI
{
    /// <summary>
    /// The installer's install engine as its user interface drives it. Each phase method starts
    /// the phase and returns; the phase reports its steps through StatusEvent (StatusEventData)
    /// and its end through its own completion event (CompletionEventData).
    /// </summary>
    public interface IInstallManager
    {
        #region Events

        /// <summary>
        /// Every event is a plain EventHandler, so a handler casts the EventArgs to StatusEventData
        /// or CompletionEventData to read the phase type and status; StatusEvent carries the steps
        /// of all phases, which handlers tell apart by EventType.
        /// </summary>
        event EventHandler StatusEvent;
        /// <summary>
        /// StatusEventType.NetworkDiscoveryComplete has the same value as
        /// NetworkDeviceDiscoveryInProgress, so this event's completion data and the search's
        /// progress data compare equal on EventType.
        /// </summary>
        event EventHandler NetworkDeviceDiscoveryComplete;
        event EventHandler SystemChecksComplete;
        event EventHandler PrepareToInstallComplete;
        event EventHandler InstallComplete;
        event EventHandler UninstallComplete;
        event EventHandler PostInstallComplete;
        event EventHandler WsowComplete;
        event EventHandler PnPConnectStart;
        event EventHandler PnPConnectComplete;
        event EventHandler PnPDisconnect;

        #endregion

        #region Choices of the user

        /// <summary>
        /// CSIViewModel's consent setter writes the same value to both of these flags, and its
        /// getter returns only the UserConfirmed one.
        /// </summary>
        bool AllowWirelessCredentialGathering { get; set; }
        bool AllowWirelessCredentialGatheringUserConfirmed { get; set; }
        /// <summary>
        /// DeviceConnectionType has aliases (Usb and USB; Network with Wired20 and
        /// DeviceConnectTypeTCP), so any spelling stores the same selection.
        /// </summary>
        DeviceConnectionType ConnectionSelection { get; set; }
        DeviceDiscoverySelection DiscoverySelection { get; set; }
        List<CustomerVisibleFeature> InstallFeaturesSelected { get; set; }
        List<CustomerVisibleFeature> PostInstallFeaturesSelected { get; set; }
        bool IsNetworkHWFirst { get; set; }
        bool IsNetworkHWFirstDeviceNotFound { get; set; }
        Installer_NetworkPrinter NetworkDeviceToInstall { get; set; }
        bool PonyExpressAvailable { get; set; }
        bool PonyExpressSelection { get; set; }
        bool UploadInstallReportSelection { get; set; }
        WiFiNetworkArchitecture SelectedWifiNetwork { get; set; }
        List<WiFiNetworkArchitecture> CashedDiscoveredWifiList { get; set; }
        List<WirelessVSACode> VsaCodes { get; set; }
        OptInModelType WebServicesOptInSelection { get; set; }
        bool WsowExceptionCaught { get; set; }
        bool YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork { get; set; }
        /// <summary>
        /// Only a setter is declared here, so a caller cannot read the value back through this
        /// interface.
        /// </summary>
        bool IsMinimumInstall { set; }

        #endregion

        #region State

        IConnectionState ConnectionState { get; }
        ProductInformationData ProductInfo { get; }
        InstallationInfoData InstallationInfo { get; }
        /// <summary>
        /// CSIViewModel.ShowPage enumerates this on every page change and takes each item's
        /// LaunchItems, so it must not be null by the time a page is shown.
        /// </summary>
        IEnumerable<NavigationPageItem> NavigationPages { get; }
        List<CustomerVisibleFeature> InstallFeaturesAvailable { get; }
        IEnumerable<CustomerVisibleFeature> PostInstallFeaturesAvailable { get; }
        List<Installer_NetworkPrinter> DiscoveredDevices { get; }
        IEnumerable<WiFiNetworkArchitecture> CachedPcWifiProfileList { get; }
        WiFiNetworkArchitecture CurrentWiFiNetwork { get; }
        Installer_NetworkPrinter WsowDeviceNetworkAttributes { get; }
        string NetworkModelFilter { get; }
        int InstallPercentComplete { get; }
        int NetworkDeviceDiscoveryPercentComplete { get; }
        int PnPPercentComplete { get; }
        int PrepareToInstallPercentComplete { get; }
        int SystemChecksPercentComplete { get; }
        int UninstallPercentComplete { get; }
        bool AlreadyTriedWsow { get; }
        bool HasConnections { get; }
        bool IsUninstallComplete { get; }
        bool IsWsowSupported { get; }
        bool LastDeviceDiscoveryStopped { get; }
        bool HasOnlyUSBConnection { get; }
        bool IsIPv4Available { get; }
        bool IsIPv6Available { get; }
        bool IsUserErrorPresent { get; }
        bool IsPnPStarted { get; }
        bool IsPnPComplete { get; }
        bool IsHWFirst { get; }
        /// <summary>
        /// CSIViewModel passes this to WizardFlow.StartPage and copies it onto every page it shows.
        /// </summary>
        bool IsReLaunch { get; }
        bool IsReConnect { get; }
        /// <summary>
        /// The only member of the state group with a setter; CSIViewModel sets it to true when a
        /// page raises ReLaunchReConfigWireless.
        /// </summary>
        bool IsWirelessReConfig { get; set; }
        bool IsInstallComplete { get; }
        bool IsPostInstallComplete { get; }
        bool IsDocumentationOnlyInstall { get; }
        bool IsForcedMinimumInstall { get; }
        bool ShowPrepareToInstallContent { get; }
        /// <summary>
        /// CSIViewModel ORs this with its own flag, which the RebootIsNeeded signal sets, into each
        /// page's IsRebootNeeded.
        /// </summary>
        bool IsRebootNeeded { get; }
        bool IsEthernetCableConnected { get; }
        bool DoesDeviceHaveWireless { get; }
        bool IsDeviceAssociatedWithWifiNetwork { get; }

        #endregion

        #region Operations

        void CreateUIReadyEvent(bool ready, string message);
        List<Installer_NetworkPrinter> GetDiscoveredNetworkDevices();
        List<string> GetUserErrors();
        string GetUserErrorTitle();
        void SetUserError(UserError error);
        bool IsSmartInstallDeviceConnected(bool refresh);
        bool SwitchConnectedSmartInstallDevice();
        void DisconnectSmartInstallDevice();
        void UninstallUSBSOWPrintQueue();
        ReturnStatusType ListenForPnPEvents();
        void StopListeningForPnPEvents();
        void ListenForWsowEvents();
        void StopListeningForWsowEvents();
        /// <summary>
        /// DeviceDiscoveryType aliases such as DiscoveryIPAddress and DeviceDiscoveryByIPv4Address
        /// equal IPv4Address, so they ask for the same kind of search.
        /// </summary>
        ReturnStatusType StartNetworkDeviceDiscovery(string modelFilter, string address, DeviceDiscoveryType type);
        void StopNetworkDeviceDiscovery();
        void StartWPSSearch(int timeoutPeriod, int timeoutInterval, int timeoutBuffer);
        void StopWPSSearch();
        ReturnStatusType RunSystemChecks(bool async);
        ReturnStatusType PrepareToInstall(bool async);
        ReturnStatusType Install(bool async, Installer_NetworkPrinter device);
        ReturnStatusType Uninstall(bool async);
        void PostInstall(bool async);
        ReturnStatusType RebootNow(int seconds);
        void RemoveAllUSBEndPoints();
        void RemovePrintEndPointsForSmartInstall();
        void UninstallPrintQueues();
        void ReLockPort();
        ReturnStatusType TurnOnRadio();
        void SetCurrentWiFiNetwork();
        List<WiFiNetworkArchitecture> GetDiscoveredWifiNetworks();
        WiFiNetworkArchitecture GetActiveWifiProfile();
        void SetupPCWifiProfileList(WiFiNetworkArchitecture network);
        void AssociateWithANetwork(WiFiNetworkArchitecture network);
        Installer_NetworkPrinter GetDeviceNetworkAttributes();
        List<WirelessVSACode> GetVSACodes();
        bool DoWirelessSetupOfWireless();
        bool WsowPrerequisitesMet();
        Installer_NetworkPrinter SearchForMatchingDevice(int retries, Installer_NetworkPrinter device, string modelFilter);

        #endregion
    }
}
