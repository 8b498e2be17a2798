/*
 * Backs the page where the user types or confirms a Wi-Fi network name, security type and pass key
 * before the install goes on. On load it fills the fields from the install manager's selected
 * network and decides whether the name and security type may be edited. It also clears the
 * password and builds the localized VSA messages. IsValid checks the pass key against the chosen
 * security type through IsPassKeyValid, then sets PassKeyInvalid and toggles Next. On exit the
 * entered values are written back to the selected network, which is created if none exists, and
 * the manager's VSA codes are cleared.
 */
using IXVEVO.UserInterface.CSI.Localization;
using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;
using System.Collections.Generic;
using System;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class WifiManualSSIDPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// OnPageLoad and OnPageExit read and write this field directly. SSIDUserInput is the path
        /// that maps null to empty.
        /// </summary>
        string m_textSSID = string.Empty;
        /// <summary>
        /// Starts as OPEN. OnPageLoad overwrites it from the selected network, or resets it to OPEN
        /// when nothing is selected.
        /// </summary>
        WiFiEncryptionType m_wifiSecType = WiFiEncryptionType.OPEN;
        /// <summary>
        /// Maps each offered security type to its display text. The constructor adds four entries:
        /// OPEN, WEP, WPAPSK and WPA2PSK.
        /// </summary>
        private IDictionary<WiFiEncryptionType, string> m_encryptionList = new Dictionary<WiFiEncryptionType, string>();
        bool m_isShowTextCheckBoxChecked = false;
        /// <summary>
        /// Localized VSA message strings, cleared and rebuilt on each page load from the manager's
        /// VsaCodes.
        /// </summary>
        private List<string> m_vsaList = new List<string>();

        /// <summary>
        /// WPA keys must be 8 to 64 characters long, and a key of exactly 64 characters must
        /// consist entirely of hex digits.
        /// </summary>
        const int wpaMaxLength = 64;
        const int wpaMinLength = 8;
        /// <summary>
        /// WEP keys of 5 or 13 characters are accepted as ASCII, while keys of 10 or 26 characters
        /// must be all hex digits.
        /// </summary>
        const int wep64asciiLength = 5;
        const int wep64HexLength = 10;
        const int wep128asciiLength = 13;
        const int wep128HexLength = 26;

        public WifiManualSSIDPageViewModel()
        {
            HasNextEnabled = true;
            HasBackEnabled = true;
            HasHelpEnabled = true;
            HasCancelEnabled = true;
            InstallPhase = InstallPhaseType.Install;
            m_pageName = "WifiManualSSIDPage";
            HelpContent = "WirelessHelp";
            PassKeyInvalid = false;
            LockSSIDAndEncType = true;

            // Dictionary.Add throws on a duplicate key, so each type can be added only once. The
            // English words passed in become part of resource names such as strEncTypeNone.
            m_encryptionList.Add(WiFiEncryptionType.OPEN, (GetLocalizedEncryptionType("None")));
            m_encryptionList.Add( WiFiEncryptionType.WEP, (GetLocalizedEncryptionType("WEP")));
            m_encryptionList.Add(WiFiEncryptionType.WPAPSK, (GetLocalizedEncryptionType("WPAPSK")));
            m_encryptionList.Add(WiFiEncryptionType.WPA2PSK, (GetLocalizedEncryptionType("WPA2PSK")));

        }

        private string m_localizedVersion;
        /// <summary>
        /// Looks up the resource named strEncType plus the English text with spaces removed, so
        /// "WPA2PSK" looks up strEncTypeWPA2PSK. If the lookup returns null or empty, it falls back
        /// to the English text. A null or empty argument throws ApplicationException.
        /// </summary>
        private string GetLocalizedEncryptionType(string EnglishVersion)
        {
            if (string.IsNullOrEmpty(EnglishVersion))
            {
                throw new ApplicationException("English version of string is null");
            }

            m_localizedVersion = ResourceManagerService.GetResourceString("Resources", "strEncType" + EnglishVersion.Replace(" ",null));
            
            if (string.IsNullOrEmpty(m_localizedVersion))
            {
                return EnglishVersion;
            }
            else
            {
                return m_localizedVersion;
            }
        }

        /// <summary>
        /// Copied from InstallManager.ConnectionState on each load when a manager is present.
        /// </summary>
        IConnectionState m_connectionState;
        public IConnectionState ConnectionState
        {
            get { return m_connectionState; }
            set { m_connectionState = value; }
        }

        /// <summary>
        /// Set by IsValid and reset on load. The view learns of changes through a PassKeyInvalid
        /// property change.
        /// </summary>
        private bool m_passKeyInvalid;
        public bool PassKeyInvalid
        {
            get { return m_passKeyInvalid; }
            set { m_passKeyInvalid = value; }
        }

        /// <summary>
        /// True keeps the name and security type fields read-only. OnPageLoad recomputes it on
        /// every visit.
        /// </summary>
        private bool m_lockSSIDAndEncType;
        public bool LockSSIDAndEncType
        {
            get { return m_lockSSIDAndEncType; }
            set { m_lockSSIDAndEncType = value; }
        }

        public IDictionary<WiFiEncryptionType, string> EncryptionList
        {
            get { return m_encryptionList; }
            set { m_encryptionList = value; }
        }

        /// <summary>
        /// A null value, whether assigned or found in the field, reads back as an empty string, so
        /// readers never get null.
        /// </summary>
        public string SSIDUserInput
        {
            get { if (m_textSSID == null) m_textSSID = string.Empty; return m_textSSID; }
            set
            {
                if (value != null)
                {
                    m_textSSID = value;
                }
                else
                {
                    m_textSSID = string.Empty;
                }
            }
        }

        public WiFiEncryptionType SecTypeUserInput
        {
            get { return m_wifiSecType; }
            set { m_wifiSecType = value; }
        }

        // The non-breaking spaces are there to make the word wrap work. It will pretty much cut of the non breaking spaces
        // when the user enters in their password.
        private string m_rawPasswordUserInput;
        public string RawPasswordUserInput
        {
            get { return m_rawPasswordUserInput; }
            set { m_rawPasswordUserInput = value; }
        }
        public string PasswordUserInput
        {
            get { return RawPasswordUserInput.Replace('\u00A0', ' '); }
        }

        public List<string> VSAStringList
        {
            get { return m_vsaList; }
            set { m_vsaList = value; }
        }

        /// <summary>
        /// True when at least one VSA message was collected on load. The setter ignores its value.
        /// </summary>
        public bool HaveVSACodes
        {
            get
            {
                if(0 == m_vsaList.Count)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set { }
        }

        // True: Show The Text, False Do not show the text
        public bool IsShowTextCheckBoxChecked
        {
            get { return m_isShowTextCheckBoxChecked; }
            set { m_isShowTextCheckBoxChecked = value; }
        }

        /// <summary>
        /// Copies the checkbox state and raises the change on both branches, so the view refreshes
        /// whichever way the box was set.
        /// </summary>
        public void ToggleShowTextCheckBox(bool isShowTextChecked)
        {
            if (isShowTextChecked)
            {
                IsShowTextCheckBoxChecked = true;
                RaisePropertyChanged("IsShowTextCheckBoxChecked");
            }
            else if (!isShowTextChecked)
            {
                IsShowTextCheckBoxChecked = false;
                RaisePropertyChanged("IsShowTextCheckBoxChecked");
            }
        }

        /// <summary>
        /// Points Back at PleaseWaitPage.
        /// </summary>
        public void PreviousPageOverride()
        {
            PreviousPage = "PleaseWaitPage";
        }
        /// <summary>
        /// Raises a change named EnableNext, which the base OnPageLoad of other pages also uses to
        /// refresh the Next button.
        /// </summary>
        public void EnableNext()
        {
            HasNextEnabled = true;
            RaisePropertyChanged("EnableNext");
        }
        /// <summary>
        /// Private counterpart of EnableNext, reached only from a failed IsValid.
        /// </summary>
        private void DisableNext()
        {
            HasNextEnabled = false;
            RaisePropertyChanged("DisableNext");
        }
        public override void OnPageLoad()
        {
            Logger.InstallReportInfo("ManualSSIDPagePresented=true");
            // The password text starts hidden on every visit, whatever was chosen last time.
            IsShowTextCheckBoxChecked = false;
            // The fields start locked. They unlock only for a hidden SSID, an unknown security type
            // or when no network was selected, and any VSA codes lock them again below.
            LockSSIDAndEncType = true;
            RaisePropertyChanged("LockSSIDAndEncType");
            // Next starts enabled. Only a failed pass key check in IsValid turns it off.
            EnableNext();

            // Without an install manager, the name, security type and password keep whatever
            // values they already held.
            if (InstallManager != null)
            {
                ConnectionState = InstallManager.ConnectionState;
                if (InstallManager.SelectedWifiNetwork != null)
                {

                    // The security type is taken from the selection even for a hidden SSID, where
                    // only the name is left blank for the user to type.
                    m_wifiSecType = InstallManager.SelectedWifiNetwork.AccessPointEncryptionType;
                    if (InstallManager.SelectedWifiNetwork.IsSSIDHidden())
                    {
                        m_textSSID = string.Empty;
                        LockSSIDAndEncType = false;
                        RaisePropertyChanged("LockSSIDAndEncType");
                    }
                    else
                    {
                        m_textSSID = InstallManager.SelectedWifiNetwork.AccessPointSSID;
                        // A visible network unlocks only when its security type is UNKNOWN, so the
                        // user can pick one. For example, a visible WPA2PSK network stays locked.
                        LockSSIDAndEncType = m_wifiSecType != WiFiEncryptionType.UNKNOWN;
                        RaisePropertyChanged("LockSSIDAndEncType");
                    }
                    
                }
                else
                {
                    // No selection means fully manual entry: an empty name, OPEN security, and
                    // both fields editable.
                    Logger.LogVerbose("SelectedNetwork is Null", LogCat.All);
                    m_textSSID = string.Empty;
                    m_wifiSecType = WiFiEncryptionType.OPEN;
                    LockSSIDAndEncType = false;
                    RaisePropertyChanged("LockSSIDAndEncType");
                }
                // Clears the password so a key typed on an earlier visit is not carried over.
                RawPasswordUserInput = string.Empty;//Clear the Password Entries
                // Clearing first keeps messages from earlier visits from piling up in the list.
                m_vsaList.Clear();
                
                if(InstallManager.VsaCodes != null)
                {
                    // Any VSA code locks the fields again, overriding the choice made above. Each
                    // code's RuleNumber selects a resource named vsaCode followed by that number.
                    if (InstallManager.VsaCodes.Count > 0)
                        {
                            LockSSIDAndEncType = true;
                            RaisePropertyChanged("LockSSIDAndEncType");
                            string vsaString;
                            foreach (WirelessVSACode vsaRule in InstallManager.VsaCodes)
                            {
                                vsaString = ResourceManagerService.GetResourceString("Resources", "vsaCode" + vsaRule.RuleNumber);
                                m_vsaList.Add(vsaString);
                                Logger.LogVerbose("VSA string: " + vsaString, LogCat.All);
                            }
                        }
                }
            }

            PassKeyInvalid = false;
            base.OnPageLoad();

            

        }

        /// <summary>
        /// Writes what the user entered into the manager's selected network. When manual entry left
        /// no selection, a new WiFiNetworkArchitecture is created first. The manager's VSA codes
        /// are cleared after use.
        /// </summary>
        public override void OnPageExit()
        {
            if (InstallManager.SelectedWifiNetwork == null)
            {
                InstallManager.SelectedWifiNetwork = new WiFiNetworkArchitecture(Logger);
            }
            InstallManager.SelectedWifiNetwork.AccessPointSSID = m_textSSID;
            InstallManager.SelectedWifiNetwork.AccessPointEncryptionType = m_wifiSecType;
            // Saves the converted password, with non-breaking spaces already turned back into
            // spaces.
            InstallManager.SelectedWifiNetwork.SetPassword(PasswordUserInput);
            if (InstallManager.VsaCodes != null)
            {
                InstallManager.VsaCodes.Clear();
            }
            base.OnPageExit();
        }
        /// <summary>
        /// A bad key sets PassKeyInvalid and disables Next. A good key enables Next, but the page
        /// still fails while the security type is UNKNOWN. For example, WPA2PSK with "abc" fails on
        /// length. UNKNOWN with any key passes the key check but still returns false.
        /// </summary>
        internal override bool IsValid()
        {
            if (!this.IsPassKeyValid())
            {
                PassKeyInvalid = true;
                RaisePropertyChanged("PassKeyInvalid");
                DisableNext();
                return false;
            }
            else
            {
                PassKeyInvalid = false;
                RaisePropertyChanged("PassKeyInvalid");
                EnableNext();

                return !(m_wifiSecType == WiFiEncryptionType.UNKNOWN);
            }
        }
        #region Password Validation for Encryption Modes
        /// <summary>
        /// The rules depend only on length and hex digits. WEP accepts ASCII keys of 5 or 13
        /// characters and hex keys of 10 or 26. Any WPA type accepts 8 to 64 characters, and
        /// exactly 64 must be hex. Every other type, such as OPEN or UNKNOWN, accepts any key, even
        /// an empty one.
        /// </summary>
        private Boolean IsPassKeyValid()
        {
            String temp = PasswordUserInput;
            Int32 strLength = temp.Length;

            // If WEP
            if ( WiFiEncryptionType.WEP == m_wifiSecType)
            {
                // Keys of 5 and 13 characters pass without any check on which characters they
                // contain.
                if ((wep64asciiLength == strLength) || (wep128asciiLength == strLength))
                {
                    Logger.LogInfo("WEP Passkey valid. Ascii, Length = " + strLength, LogCat.All);
                    return true;
                }

                // For example, the 10-character key 0123456789 passes, while 01234567zz fails on
                // the z.
                if ((wep64HexLength == strLength) || (wep128HexLength == strLength))
                {
                    foreach (Char thischar in temp)
                    {
                        if (!Uri.IsHexDigit(thischar))
                        {
                            Logger.LogInfo("WEP Passkey invalid. Non-Hex Character in wep Key. Length = " + strLength, LogCat.All);
                            return false;
                        }
                    }
                    Logger.LogInfo("WEP Passkey valid. Hex, Length = " + strLength, LogCat.All);
                    return true;
                }


                Logger.LogInfo("WEP Passkey invalid. Length = " + strLength, LogCat.All);
                return false;
            }
            else //Anything outside of WEP
            {
                //Check for any WPA encryption type is selected
                if((WiFiEncryptionType.WPA2 == m_wifiSecType) ||
                   (WiFiEncryptionType.WPA2PSK == m_wifiSecType) ||
                   (WiFiEncryptionType.WPA == m_wifiSecType) ||
                   (WiFiEncryptionType.WPAPSK == m_wifiSecType)
                    )
                {

                    //Check the lower limit of the Length requirement to satisfy the WPA standard
                    if ((strLength < wpaMinLength) || (strLength > wpaMaxLength))
                    {
                        // For example, a 7-character key fails here, while a 63-character key
                        // passes with any characters.
                        Logger.LogInfo("WPA Passkey invalid. Length = " + strLength, LogCat.All);
                        return false;
                    }

                    //Hex needs to be checked
                    if (wpaMaxLength == strLength)
                    {
                        // A 64-character key is treated as a raw hex key, so every character must
                        // be a hex digit.
                        foreach (Char thischar in temp)
                        {
                            if (!Uri.IsHexDigit(thischar))
                            {
                                Logger.LogInfo("WPA Passkey invalid. Hex Character in wep Key. Length = " + strLength, LogCat.All);
                                return false;
                            }
                        }
                    }    
                }
                
               
                // Reached by valid WPA keys and by every type other than WEP and the four WPA
                // types.
                return true;
            }            
        }
        #endregion


    }
}
