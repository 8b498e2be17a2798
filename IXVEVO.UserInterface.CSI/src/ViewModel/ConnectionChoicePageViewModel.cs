/*
 * Backs the page where the user picks a direct (USB), wired network or wireless connection and,
 * for wired, how to find the printer: all devices, an IP address, a host name or a hardware
 * address. Radio handlers record the choice on the CSIInstallManager, set NextPage and clear
 * entries for options not chosen. On advance, IsValid checks wireless consent and network
 * availability and, for the wired path only, runs validateSelection to write the typed value into
 * the manager's DiscoverySelection. OnPageLoad reads supported connections and ConnectionState
 * flags to set visible options and destinations, and subscribes to PnP events that OnPageExit
 * drops.
 */
using System;
using System.Collections.Generic;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// ConnectionChoicePage: prompts the user to choose how they want to connect the printer
    /// </summary>
    public class ConnectionChoicePageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// Backing stores for the three text boxes; the property getters turn null into an empty
        /// string, but validateIP, validateHost and validateMac read these fields directly.
        /// </summary>
        private string m_textIP;
        private string m_textHost;
        private string m_textMac;
        private string m_messageText;
        /// <summary>
        /// Shared by ValidIPAddress, ValidHostName, ValidHardwareAddress, ValidField and
        /// NetworkDetected: all five read and write this one field, so setting any of them changes
        /// what the other four return.
        /// </summary>
        private bool m_validated;
        private bool m_directSupported;
        private bool m_wiredSupported;
        private bool m_wirelessSupported;

        /// <summary>
        /// Created on the first validateSelection call and assigned to the install manager's
        /// DiscoverySelection; later calls skip creation and edit whatever DiscoverySelection the
        /// manager then holds.
        /// </summary>
        private DeviceDiscoverySelection m_discoveryInit = null;
        /// <summary>
        /// Which lookup the wired path will use; the Radio handlers set it and validateSelection
        /// switches on it.
        /// </summary>
        private DeviceDiscoveryType m_currentDiscoverySelection;

        public ConnectionChoicePageViewModel()
        {
            // set default values
            DirectNextPage = "DirectConnectPage";
            // These destinations can be replaced in OnPageLoad when the device is in
            // PnPConnectedSuspend.
            WiredNWNextPage = "DiscoveryProgressPage";
            WirelessNWNextPage = "PleaseWaitPage";
            m_directSupported = false;
            m_wiredSupported = false;
            m_wirelessSupported = false;
            HasCancelEnabled = true;
            HasHelpEnabled = false;
            HasNextEnabled = false;
            // Because NetworkDetected writes m_validated, this also makes ValidField and the three
            // input flags start as true.
            NetworkDetected = true;
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "ConnectionChoicePage";
            AllowWirelessSetupWarning = false;
        }

        /// <summary>
        /// Each Radio handler acts only when passed true; false (a radio being unchecked) leaves
        /// all state alone.
        /// </summary>
        public void RadioDirectSelected(bool directSelected)
        {
            if (directSelected)
            {
                Logger.LogInfo("Direct connect selected", LogCat.ViewModel);
                // The view re-reads EnableNext on this notification; the handler then sets USB on
                // the manager and routes to DirectNextPage.
                RaisePropertyChanged("EnableNext");
                ((CSIInstallManager)InstallManager).ConnectionSelection = DeviceConnectionType.USB;
                NextPage = DirectNextPage;
                ValidField = true;
                // Clears Converged, which RadioWirelessSelected may have added, so switching away
                // from wireless undoes that state.
                InstallManager.ConnectionState.RemoveState(ConnectionStatusType.Converged);

                // Wipes any IP, host or MAC text and resets the lookup to DiscoveryAll, since
                // those inputs only apply to the wired path.
                ResetRadioWired();
            }
        }

        public void RadioWiredSelected(bool wiredSelected)
        {
            if (wiredSelected)
            {
                Logger.LogInfo("Wired network connect selected", LogCat.ViewModel);
                RaisePropertyChanged("EnableNext");
                ((CSIInstallManager)InstallManager).ConnectionSelection = DeviceConnectionType.Network;
                NextPage = WiredNWNextPage;
                // ValidField is not set here directly, but ResetRadioWired sets it to true through
                // the shared field.
                InstallManager.ConnectionState.RemoveState(ConnectionStatusType.Converged);

                ResetRadioWired();
            }
        }
        
        public void RadioWirelessSelected(bool wirelessSelected)
        {
            if (wirelessSelected)
            {
                Logger.LogInfo("Wireless network connect selected", LogCat.ViewModel);
                RaisePropertyChanged("EnableNext");
                // initialize the current selection here to skip past the wired selection input
                m_currentDiscoverySelection = DeviceDiscoveryType.DiscoveryAll;
                validateSelection();
                ((CSIInstallManager)InstallManager).ConnectionSelection = DeviceConnectionType.Wireless;
                NextPage = WirelessNWNextPage;
                ValidField = true;
                // When a USB device is already attached and suspended, choosing wireless marks the
                // connection Converged; choosing direct or wired removes that state again.
                if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.PnPConnectedSuspend))
                {
                    InstallManager.ConnectionState.AddState(ConnectionStatusType.Converged);
                }

                ResetRadioWired();
            }
        }

        /// <summary>
        /// Puts the wired-discovery inputs back to a blank, valid state: every validity flag true,
        /// all three text fields empty and their bound controls notified, and the lookup set to
        /// DiscoveryAll.
        /// </summary>
        private void ResetRadioWired()
        {
            // All four assignments land in m_validated; each raises its own PropertyChanged so
            // every bound control refreshes.
            ValidField = true;
            ValidIPAddress = true;
            ValidHostName = true;
            ValidHardwareAddress = true;

            // This page is re-creates so it doesn't have all of the previous user entered data.
            // Clear out the X entered, since we will probably never get to the check selection/create the DiscoverySelection.
            MacUserInput = string.Empty;
            // The string setters raise no notification, so the explicit RaisePropertyChanged calls
            // below are what update the view.
            HostUserInput = string.Empty;
            IPUserInput = string.Empty;
            RaisePropertyChanged("MacUserInput");
            RaisePropertyChanged("HostUserInput");
            RaisePropertyChanged("IPUserInput");
            RaisePropertyChanged("ValidHardwareAddress");
            RaisePropertyChanged("ValidHostName");
            RaisePropertyChanged("ValidIPAddress");

            // set default current discovery selection here
            m_currentDiscoverySelection = DeviceDiscoveryType.DiscoveryAll;
        }

        public void RadioAllSelected(bool allSelected)
        {
            if (allSelected)
            {
                // ResetRadioWired sets DiscoveryAll as well, so this assignment and the reset
                // agree.
                m_currentDiscoverySelection = DeviceDiscoveryType.DiscoveryAll;
                ResetRadioWired();
            }
        }

        public void RadioWirelessAllowSelected(bool allowSelected)
        {
            if (allowSelected)
            {
                // Both the allow and decline radios route through WirelessAccessPCSettings; only
                // the value passed differs.
                WirelessAccessPCSettings(true);
            }
        }

        public void RadioWirelessDeclineSelected(bool declineSelected)
        {
            if (declineSelected)
            {
                WirelessAccessPCSettings(false);
            }
        }

        /// <summary>
        /// Records the user's wireless-credential answer: marks it confirmed on the manager so
        /// IsValid stops blocking, hides the warning and mirrors the answer into both radio
        /// properties and the manager.
        /// </summary>
        private void WirelessAccessPCSettings(bool allow)
        {
            Logger.LogInfo("AllowWirelessCredentialGathering being set to " + allow, LogCat.ViewModel);
            // This flag is set to true for either answer; IsValid only checks that an answer was
            // given, not which.
            InstallManager.AllowWirelessCredentialGatheringUserConfirmed = true;
            AllowWirelessSetupWarning = false;
            RaisePropertyChanged("AllowWirelessSetupWarning");
            // These auto-properties raise no change notification here; OnPageLoad raises them
            // explicitly when it restores the answer.
            WirelessAccessAllowed = allow;
            WirelessAccessNotAllowed = !allow;
            InstallManager.AllowWirelessCredentialGathering = allow;
            Logger.InstallReportInfo("AllowWirelessCredentialGathering=" + allow);
        }

        /// <summary>
        /// Selecting IP lookup empties the host and MAC boxes and marks them valid so stale errors
        /// on those fields disappear; the IP text and its flag are left as typed.
        /// </summary>
        public void RadioIPSelected(bool IPSelected)
        {
            if (IPSelected)
            {
                m_currentDiscoverySelection = DeviceDiscoveryType.DiscoveryIPAddress;
                MacUserInput = string.Empty; 
                HostUserInput = string.Empty; 
                RaisePropertyChanged("MacUserInput"); 
                RaisePropertyChanged("HostUserInput");
                ValidHardwareAddress = true;
                ValidHostName = true;
                RaisePropertyChanged("ValidHardwareAddress");
                RaisePropertyChanged("ValidHostName");
            }
        }

        /// <summary>
        /// Same pattern as RadioIPSelected, keeping the host box and clearing the IP and MAC boxes.
        /// </summary>
        public void RadioHostSelected(bool hostSelected)
        {
            if (hostSelected)
            {
                m_currentDiscoverySelection = DeviceDiscoveryType.DiscoveryHostname;
                MacUserInput = string.Empty; 
                IPUserInput = string.Empty; 
                RaisePropertyChanged("MacUserInput"); 
                RaisePropertyChanged("IPUserInput");
                ValidHardwareAddress = true;
                ValidIPAddress = true;
                RaisePropertyChanged("ValidHardwareAddress");
                RaisePropertyChanged("ValidIPAddress");
            }
        }

        /// <summary>
        /// Same pattern again, keeping the MAC box and clearing the IP and host boxes.
        /// </summary>
        public void RadioMacSelected(bool macSelected)
        {
            if (macSelected)
            {
                m_currentDiscoverySelection = DeviceDiscoveryType.DiscoveryHardwareAddress;
                IPUserInput = string.Empty; 
                HostUserInput = string.Empty; 
                RaisePropertyChanged("IPUserInput"); 
                RaisePropertyChanged("HostUserInput");
                ValidIPAddress = true;
                ValidHostName = true;
                RaisePropertyChanged("ValidIPAddress");
                RaisePropertyChanged("ValidHostName");
            }
        }

        public string DirectNextPage { get; set; }
        public string WiredNWNextPage { get; set; }
        public string WirelessNWNextPage { get; set; }
        public bool WirelessAccessAllowed { get; set; }
        public bool WirelessAccessNotAllowed { get; set; }
        public bool AllowWirelessSetupWarning { get; set; }


        /// <summary>
        /// IPUserInput - property that defines validation in regards to ip address
        /// </summary>
        public string IPUserInput
        {
            get
            {
                if (null == m_textIP)
                {
                    m_textIP = string.Empty;
                }
                return m_textIP;
            }
            // A null value is ignored, so once set the field can only go back to empty through an
            // explicit empty string.
            set 
            {
                // No PropertyChanged is raised here; code that changes this value raises it
                // itself.
                if (null != value)
                {
                        m_textIP = value;  
                }
            }
        }


        /// <summary>
        /// HostUserInput - property that defines validation in regards to host name
        /// </summary>
        public string HostUserInput
        {
            get
            {
                if (null == m_textHost)
                {
                    m_textHost = string.Empty;
                }
                return m_textHost;
            }
            set 
            { 
                if (null != value)
                {
                    m_textHost = value;  
                }
            }
        }


        /// <summary>
        /// MacUserInput - property that defines validation in regards to mac address
        /// </summary>
        public string MacUserInput
        {
            get 
            {
                if (null == m_textMac)
                {
                    m_textMac = string.Empty;
                }
                return m_textMac;
            }
            set 
            { 
                if (null != value) 
                {
                    m_textMac = value;  
                }
            }
        }


        /// <summary>
        /// MessageText - property that defines text to be displayed for error checking
        /// </summary>
        public string MessageText
        {
            get 
            {
                if (null == m_messageText)
                {
                    m_messageText = string.Empty;
                }
                return m_messageText;
            }
            set 
            { 
                // Unlike the three input setters, this one raises its own change notification, but
                // still ignores null.
                if (null != value)
                {
                    m_messageText = value;
                    RaisePropertyChanged("MessageText"); 
                }
            }

        }


        /// <summary>
        /// ValidIPAddress - property that defines validation in regards to ip address
        /// </summary>
        public bool ValidIPAddress
        {
            get
            {
                return m_validated;
            }
            set
            {
                // Writes the shared m_validated, so ValidField read afterwards returns this same
                // value; IsValid relies on that after validateSelection.
                m_validated = value;
                RaisePropertyChanged("ValidIPAddress");
            }
        }


        /// <summary>
        /// ValidationHost - property that defines validation in regards to host name
        /// </summary>
        public bool ValidHostName
        {
            get
            {
                return m_validated;
            }
            set
            {
                m_validated = value;
                RaisePropertyChanged("ValidHostName");
            }
        }


        /// <summary>
        /// ValidationMac - property that defines validation in regards to mac address
        /// </summary>
        public bool ValidHardwareAddress
        {
            get
            {
                return m_validated;
            }
            set
            {
                m_validated = value;
                RaisePropertyChanged("ValidHardwareAddress");
            }
        }


        /// <summary>
        /// validateField - property that defines validation across all text fields
        /// </summary>
        public bool ValidField
        {
            get
            {
                return m_validated;
            }
            set
            {
                m_validated = value;
                RaisePropertyChanged("ValidField");
            }
        }


        /// <summary>
        /// NetworkDetected : is there a network on the machine
        /// </summary>
        public bool NetworkDetected
        {
            get
            {
                return m_validated;
            }
            // Shares m_validated too, so IsValid setting this true or false also decides what
            // ValidField and the input flags report.
            set
            {
                m_validated = value;
                RaisePropertyChanged("NetworkDetected");
            }
        }
        /// <summary>
        /// DirectSupported : will this be a PNP install
        /// </summary>
        public bool DirectSupported
        {
            get
            {
                return m_directSupported;
            }
            set
            {
                m_directSupported = value;
                RaisePropertyChanged("DirectSupported");
            }
        }
        /// <summary>
        /// WiredSupported : supported state for network connect wired
        /// </summary>
        public bool WiredSupported
        {
            get
            {
                return m_wiredSupported;
            }
            set
            {
                m_wiredSupported = value;
                RaisePropertyChanged("WiredSupported");
            }
        }
        public bool WirelessSupported
        {
            get 
            {
                return m_wirelessSupported;    
            }
            set
            {
                m_wirelessSupported = value;
                RaisePropertyChanged("WirelessSupported");
            }
        }
        /// <summary>
        /// ShowEPrintText : allows the visibility of the ePrintText on the UI page
        /// </summary>
        public bool ShowEPrintText
        {
            get
            {
                // Read from the product info on each get, with no local copy, so no change
                // notification is raised for it.
                return InstallManager.ProductInfo.ShowEPrintText;
            }
        }
        /// <summary>
        /// USB default
        /// </summary>
        public bool DefaultConnectionUSB
        {
            // Getting this property has side effects: when USB is the current selection, it runs
            // RadioDirectSelected, which sets NextPage and clears the wired inputs.
            get 
            {
                if(!(((CSIInstallManager)InstallManager).ConnectionSelection == DeviceConnectionType.USB))
                {
                    return false;
                }
                else
                {
                    RadioDirectSelected(true);
                    return true;
                }
            }
        }
 
        /// <summary>
        /// wired nw default
        /// </summary>
        public bool DefaultConnectionNetworkWired
        {
            get 
            {
                // Like DefaultConnectionUSB, a true result also runs RadioWiredSelected, resetting
                // NextPage and the wired inputs.
                if (!(((CSIInstallManager)InstallManager).ConnectionSelection == DeviceConnectionType.Network))
                {
                    return false;
                }
                else
                {
                    RadioWiredSelected(true);
                    return true;
                }
            }
        }
       
        /// <summary>
        /// Wireless nw default
        /// </summary>
        public bool DefaultConnectionNetworkWireless
        {
            get 
            {
                // A true result also runs RadioWirelessSelected, which may add Converged when a
                // USB device is suspended.
                if (!(((CSIInstallManager)InstallManager).ConnectionSelection == DeviceConnectionType.Wireless))
                {
                    return false;
                }
                else
                {
                    RadioWirelessSelected(true);
                    return true;
                }
            }
        }
       
        /*
         * The following deal with the validation of the information (IP, host, and MAC)
         * as well as setting the discovery selection on the install manager
         */

        /// <summary>
        /// validateIP : helper for Validate
        /// </summary>
        /// <returns></returns>
        private bool validateIP()
        {
            // IPv4 is tried first and IPv6 second; the first format the manager accepts decides
            // the DiscoverySelectionType and which address property receives the text.
            if (((CSIInstallManager)InstallManager).IsValidIPAddress(m_textIP))
            {
                ((CSIInstallManager)InstallManager).DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.DiscoveryIPAddress;
                ((CSIInstallManager)InstallManager).DiscoverySelection.IPv4Address = m_textIP;
                return true;
            }

            if (((CSIInstallManager)InstallManager).IsValidIPv6Address(m_textIP))
            {
                ((CSIInstallManager)InstallManager).DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.DiscoveryIPv6Address;
                ((CSIInstallManager)InstallManager).DiscoverySelection.IPv6Address = m_textIP;
                return true;
            }
            
            // On failure DiscoverySelection is left unchanged, and validateSelection stores false
            // into the shared validity field.
            return false;
        }

        /// <summary>
        /// validateHost : helper for Validate
        /// </summary>
        /// <returns></returns>
        private bool validateHost()
        {
            // On success the host name is copied into DiscoverySelection with type
            // DiscoveryHostname; otherwise nothing on the manager changes.
            if (((CSIInstallManager)InstallManager).IsValidIPHostname(m_textHost))
            {
                ((CSIInstallManager)InstallManager).DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.DiscoveryHostname;
                ((CSIInstallManager)InstallManager).DiscoverySelection.HostName = m_textHost;
                return true;
            }
            return false;
        }


        /// <summary>
        /// validateMac : helper for Validate
        /// </summary>
        /// <returns></returns>
        private bool validateMac()
        {
            // On success the MAC text is copied into DiscoverySelection as HardwareAddress with
            // type DiscoveryHardwareAddress.
            if (((CSIInstallManager)InstallManager).IsValidMACAddress(m_textMac))
            {
                ((CSIInstallManager)InstallManager).DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.DiscoveryHardwareAddress;
                ((CSIInstallManager)InstallManager).DiscoverySelection.HardwareAddress = m_textMac;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validates what discovery selection the user has
        /// </summary>
        private void validateSelection()
        {
            // Ensures the manager has a DiscoverySelection before the cases below write into it;
            // the first call on this instance replaces the manager's selection with a fresh
            // DiscoveryAll one.
            if(null == m_discoveryInit)
            {
                m_discoveryInit = new DeviceDiscoverySelection();
                m_discoveryInit.DiscoverySelectionType = DeviceDiscoveryType.DiscoveryAll;
                ((CSIInstallManager)InstallManager).DiscoverySelection = m_discoveryInit;
            }            

            //  loop through user input and plug in right discovery type
            switch( m_currentDiscoverySelection )
            {
                case DeviceDiscoveryType.DiscoveryAll:
                    ((CSIInstallManager)InstallManager).DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.DiscoveryAll;    
                    ValidField = true;
                    break;
                // Both IP types go through validateIP, which itself decides between IPv4 and IPv6
                // from the text.
                case DeviceDiscoveryType.DiscoveryIPAddress:
                case DeviceDiscoveryType.DiscoveryIPv6Address:
                    // Example: the user picks IP and types an address the manager accepts as IPv4;
                    // validateIP stores it and returns true, so ValidIPAddress and hence
                    // ValidField become true and IsValid returns true.
                    ValidIPAddress = validateIP();
                    break;
                case DeviceDiscoveryType.DiscoveryHostname:
                    ValidHostName = validateHost();
                    break;
                case DeviceDiscoveryType.DiscoveryHardwareAddress:
                    ValidHardwareAddress = validateMac();
                    break;
                // Any other type leaves the validity field untouched, so IsValid returns whatever
                // it held before.
                default:
                    break;
            }
        }

        /// <summary>
        /// Initiates the communication between the UI and the install manager and preforms validation 
        /// of the user input.
        /// </summary>
        /// <returns></returns>
        internal override bool IsValid()
        {
            // Wireless cannot proceed until the user answers the credential question; the warning
            // is shown and the page stays.
            if (((CSIInstallManager)InstallManager).ConnectionSelection == DeviceConnectionType.Wireless &&
                InstallManager.AllowWirelessCredentialGatheringUserConfirmed == false)
            {
                AllowWirelessSetupWarning = true;
                RaisePropertyChanged("AllowWirelessSetupWarning");
                Logger.LogVerbose("m_wirelessSetupConfirmed = false, showing warning and returning false from IsValid()", LogCat.ViewModel, LogVerb.Info);
                return false;
            }

            // With neither IPv4 nor IPv6 available, network choices cannot work, so only USB may
            // pass this check.
            if ((((CSIInstallManager)InstallManager).IsIPv4Available == false) &&
                (((CSIInstallManager)InstallManager).IsIPv6Available == false) &&
                (((CSIInstallManager)InstallManager).ConnectionSelection != DeviceConnectionType.USB))
            {
                // there is no network on the machine so connection is not conversed.
                // return false will set it to stay on the page
                NetworkDetected = false;
                // Setting NetworkDetected false also makes ValidField false through the shared
                // field.
                RaisePropertyChanged("NetworkDetected");
                return false;
            }
            else
            {
                NetworkDetected = true;
                RaisePropertyChanged("NetworkDetected");
            }

            // Only the wired path validates typed input; the comparison is by page name, so if
            // WiredNWNextPage equals another path's destination, that path is validated too.
            if (NextPage == WiredNWNextPage)
            {
                validateSelection();
                // Returns the shared validity field, which the case validateSelection took has
                // just written.
                return ValidField;
            }

            // Just need to move along as the connection selection has been set in the CSIInstaManager
            return true;
        }

        public override void OnPageLoad()
        {
            // A null list skips all option setup below, leaving every option unsupported;
            // PnPMonitoring is still removed and the base load still runs.
            List<DeviceConnectionType> connectionList = ((CSIInstallManager)InstallManager).ConnectionsSupported;

            if(null != connectionList)
            {
                // A USB device attached and suspended: convergence flags are cleared so it is
                // redone, and the direct choice leads to PleaseWaitPage instead of
                // DirectNextPage's default.
                if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.PnPConnectedSuspend))
                {
                    InstallManager.ConnectionState.RemoveState(ConnectionStatusType.Converged);
                    InstallManager.ConnectionState.RemoveState(ConnectionStatusType.ConvergenceComplete);
                    DirectNextPage = "PleaseWaitPage";
                    WiredNWNextPage = "DiscoveryProgressPage";
                    WirelessNWNextPage = "PleaseWaitPage";
                    if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.PnPConvergenceComplete))
                    {
                        WirelessNWNextPage = "PleaseWaitPage";
                    }
                }
                else
                {
                    // This check must come before the RemoveState of PnPMonitoring at the end of
                    // the method, which clears the flag it reads.
                    if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.PnPMonitoring))
                    {
                        if (connectionList.Contains(DeviceConnectionType.USB))
                        {
                            InstallManager.ListenForPnPEvents();
                        }
                    }
                    // Remember this page was visited
                    InstallManager.ConnectionState.SetState(ConnectionStatusType.ConnectionChoicePageVisited);
                }
                if (connectionList.Contains(DeviceConnectionType.USB))
                {
                    Logger.LogVerbose("Start to Listen for PnP Events.", LogCat.ViewModel, LogVerb.Info);
                    // Connect and disconnect subscriptions are skipped while a device is
                    // suspended; OnPageExit likewise unsubscribes only when not suspended, keeping
                    // the two in step.
                    if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.PnPConnectedSuspend) == false)
                    {
                        Logger.LogVerbose("Inside ConnectionChoicePageVM, subscribing to PNPDisconnectEvents()", LogCat.ViewModel, LogVerb.Info);
                        SubscribeToPnPConnectEvents();
                        SubscribeToPnPDisconnectEvents();
                    }
                    DirectSupported = true;
                }
                if (connectionList.Contains(DeviceConnectionType.Network))
                {
                    // Wired discovery starts at DiscoveryAll each time the page loads, so any
                    // earlier IP, host or MAC choice is not carried over.
                    m_currentDiscoverySelection = DeviceDiscoveryType.DiscoveryAll;
                    WiredSupported = true;
                }
                if (connectionList.Contains(DeviceConnectionType.Wireless))
                {
                    AllowWirelessSetupWarning = false;
                    RaisePropertyChanged("AllowWirelessSetupWarning");
                    // Restores the allow or decline radio from the manager only when the user has
                    // already answered; otherwise both stay as they are.
                    if (InstallManager.AllowWirelessCredentialGatheringUserConfirmed == true)
                    {
                        if (((CSIInstallManager)InstallManager).AllowWirelessCredentialGathering)
                        {
                            WirelessAccessAllowed = true;
                            RaisePropertyChanged("WirelessAccessAllowed");
                            WirelessAccessNotAllowed = false;
                            RaisePropertyChanged("WirelessAccessNotAllowed");
                        }
                        else
                        {
                            WirelessAccessAllowed = false;
                            RaisePropertyChanged("WirelessAccessAllowed");
                            WirelessAccessNotAllowed = true;
                            RaisePropertyChanged("WirelessAccessNotAllowed");
                        }
                    }
                    WirelessSupported = true;
                }
            }
            // Cleared after the checks above so the monitoring state applies only to the load that
            // first sees it.
            InstallManager.ConnectionState.RemoveState(ConnectionStatusType.PnPMonitoring); // Page was reached, set back PnPMonitoring
            base.OnPageLoad();
        }

        public override void OnPageExit()
        {
            // While suspended, subscriptions are kept and nothing is unsubscribed.
            if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.PnPConnectedSuspend))
            {
                Logger.LogVerbose("Device is already connected via USBSOW.", LogCat.ViewModel, LogVerb.Info);
            }
            else
            {
                
                // The nested checks only choose which message to log; in every non-suspended case
                // both unsubscribe calls below still run.
                if(((CSIInstallManager)InstallManager).IsPnPStarted && !((CSIInstallManager)InstallManager).IsPnPComplete)
                {
                    Logger.LogVerbose("Plug and Play has started, but has not completed.  Continue to Listen for PnP Events.", LogCat.ViewModel, LogVerb.Info);
                }
                else
                {
                    if (!((CSIInstallManager)InstallManager).IsPnPStarted)
                    {
                        Logger.LogVerbose("Plug and Play never started.  Stop Listening for PnP Events.", LogCat.ViewModel, LogVerb.Info);
                    }
                    if (((CSIInstallManager)InstallManager).IsPnPComplete)
                    {
                        Logger.LogVerbose("Plug and Play has completed.  Stop Listening for PnP Events.", LogCat.ViewModel, LogVerb.Info);
                    }
                }
                // Disconnect is unsubscribed before connect, the reverse of the order OnPageLoad
                // subscribes them in.
                UnSubscribeToPnPDisconnectEvents();
                UnSubscribeToPnPConnectEvents();
            }
            base.OnPageExit();
        }
    }
}
