// STAND-IN for the installer's install engine (see CSIInstallManager.cs): the data file it
// reports from.
using System.Collections.Generic;
using System.Xml.Serialization;
using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;

namespace IXVEVO.InstallManager.CSI
{
    /// <summary>
    /// What the stand-in install engine knows of this installation and of the machine and printer
    /// it installs for (installmanager.xml).
    /// </summary>
    [XmlRoot("InstallManager")]
    public class InstallManagerData
    {
        public ProductInformationData Product;
        public InstallationInfoData Installation;
        public List<DeviceConnectionType> Connections = new List<DeviceConnectionType>();
        public List<CustomerVisibleFeature> InstallFeatures = new List<CustomerVisibleFeature>();
        public List<CustomerVisibleFeature> PostInstallFeatures = new List<CustomerVisibleFeature>();
        public List<NavigationPageItem> NavigationPages = new List<NavigationPageItem>();
        public List<Installer_NetworkPrinter> NetworkPrinters = new List<Installer_NetworkPrinter>();
        public List<WifiNetwork> WifiNetworks = new List<WifiNetwork>();
        public string PcWifiProfile;
        public string ModelFilter;

        public bool ReLaunch;
        public bool HWFirst;
        public bool ReConnect;
        public bool WirelessReConfig;
        public bool DocumentationOnly;
        public bool ForcedMinimumInstall;
        public bool ShowPrepareToInstallContent;
        public bool RebootNeeded;
        public bool WsowSupported;
        public bool EthernetCableConnected;
        public bool DeviceHasWireless;
        public bool IPv4Available = true;
        public bool IPv6Available;
        public bool UsbPrinterConnected;
        public bool SmartInstallDeviceConnected;

        /// <summary>
        /// A phase (SystemChecks, PrepareToInstall, Install, Uninstall, PostInstall) that fails
        /// with FailMessage as the user's error.
        /// </summary>
        public string FailPhase;
        public string FailMessage;

        /// <summary>
        /// Time each step of a phase takes, in milliseconds.
        /// </summary>
        public int StepMilliseconds = 200;
    }

    /// <summary>
    /// A Wi-Fi network the printer sees, and its key.
    /// </summary>
    public class WifiNetwork
    {
        [XmlAttribute] public string Ssid;
        [XmlAttribute] public string Bssid;
        [XmlAttribute] public WiFiEncryptionType Encryption;
        [XmlAttribute] public int Signal;
        [XmlAttribute] public string Key;
        [XmlAttribute] public bool PrinterIsOnIt;
    }
}
