using IXVEVO.CommonTools.CSI;

namespace IXVEVO.DeviceCommunication.CSI
{
    /// <summary>
    /// Encryption of a Wi-Fi network. The short names are other spellings of the long ones.
    /// </summary>
    public enum WiFiEncryptionType
    {
        WiFiEncryptionTypeNone,
        WiFiEncryptionTypeUnknown,
        WiFiEncryptionTypeWEP,
        WiFiEncryptionTypeWPAPersonal,
        WiFiEncryptionTypeWPA2Personal,
        WiFiEncryptionTypeWPAEnterprise,
        WiFiEncryptionTypeWPA2Enterprise,

        OPEN = WiFiEncryptionTypeNone,
        UNKNOWN = WiFiEncryptionTypeUnknown,
        WEP = WiFiEncryptionTypeWEP,
        WPAPSK = WiFiEncryptionTypeWPAPersonal,
        WPA2PSK = WiFiEncryptionTypeWPA2Personal,
        WPA = WiFiEncryptionTypeWPAEnterprise,
        WPA2 = WiFiEncryptionTypeWPA2Enterprise
    }

    /// <summary>
    /// Whether the device can join a Wi-Fi network.
    /// </summary>
    public enum WiFiCompatibility
    {
        Compatible,
        Unknown,
        UNSUPPORTED
    }

    /// <summary>
    /// A Wi-Fi network: an access point seen by the device or the PC, or a PC profile with its key.
    /// </summary>
    public class WiFiNetworkArchitecture
    {
        private readonly ILogger m_logger;

        public WiFiNetworkArchitecture(ILogger logger)
        {
            m_logger = logger;
        }

        public string AccessPointSSID { get; set; }
        public string AccessPointBSSID { get; set; }
        public string SSIDDisplayString { get; set; }
        public string AccessPointEncryptionTypeString { get; set; }
        public WiFiEncryptionType AccessPointEncryptionType { get; set; }
        public WiFiCompatibility AccessPointCompatibility { get; set; }
        public int AccessPointSignalStrength { get; set; }

        /// <summary>
        /// The sort keys of the networks list: the signal strength and the encryption shown.
        /// </summary>
        public int SignalStrength { get { return AccessPointSignalStrength; } }
        public string EncryptionType { get { return AccessPointEncryptionTypeString; } }

        /// <summary>
        /// The network's key, null when none is set.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// A network that does not broadcast its SSID.
        /// </summary>
        public bool IsSSIDHidden()
        {
            return string.IsNullOrEmpty(AccessPointSSID);
        }

        public void ClearPasswords()
        {
            Password = null;
        }

        public void SetPassword(string password)
        {
            Password = password;
        }

        /// <summary>
        /// Takes the key of a PC profile of the same network.
        /// </summary>
        public void SetPassword(WiFiNetworkArchitecture profile)
        {
            m_logger.LogVerbose("Using the key of the PC profile of " + profile.AccessPointSSID, LogCat.WifiConfig);
            Password = profile.Password;
        }
    }
}
