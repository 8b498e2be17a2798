using System;
using System.Collections.Generic;
using System.Threading;


using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;
using IXVEVO.UserInterface.CSI.Localization;
using System.Windows;
using Caliburn.PresentationFramework.Actions;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// This class owns the code which will configure the USB device as wifi while
    /// the MSP installer package runs in the background. When complete, the user
    /// will be informed and can proceed with pressing next to discover what happened
    /// 
    /// The class provides the UpdateProgress() function which polls asynchronously,
    /// allowing the UI to remain responsive to state changes.
    /// 
    /// </summary>
    public class PleaseWaitPageViewModel : CSIPageViewModelBase
    {
        private string HiddenSSID;
        //This is the personality of this page. The model is owned by the View, so we'll
        // identify personalities with a simple string
        public string InstallingSWPathNextPage { get; set; }
        public string AlreadyOnNetworkPathNextPage { get; set; }
        public string AutoDetectPathNextPage { get; set; }
        public string UndirectedScanPathNextPage { get; set; }
        public string ReconnectWirelessNextPage { get; set; }

        /// <summary>
        /// ScanWiFiNetwork compares its counter with &lt;= against this value, so up to 5 scans are
        /// made.
        /// </summary>
        private const int MaxDiscoveryRetries = 4;

        public bool SoftwareInstalled { get; set; }

        public PleaseWaitPageViewModel()
        {
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "PleaseWaitPage";  //This is the name modeled with the View
            HasNextEnabled = false;
            HasBackEnabled = false;
            HasHelpEnabled = false;
            HasCancelEnabled = false;

            //MSP and Native differ a little on their installpath
            InstallingSWPathNextPage = "InstallCompletePage";
            AlreadyOnNetworkPathNextPage = "WifiNetworksFoundPage";
            AutoDetectPathNextPage = "PleaseWaitWifiPage";
            UndirectedScanPathNextPage = "WifiNetworksFoundPage";
            ReconnectWirelessNextPage = "DiscoveryProgressPage";

            //build out hidden SSID string
            HiddenSSID = ResourceManagerService.GetResourceString("Resources", "strHiddenSSID");
            // Falls back to a built-in label when the resource is missing or empty. The encryption
            // labels below follow the same rule.
            if (string.IsNullOrEmpty(HiddenSSID))
                HiddenSSID = "(Hidden)";
        }

        /// <summary>
        /// Set from InstallManager on every page load.
        /// </summary>
        public IConnectionState ConnectionState { get; set; }

        public override void OnPageLoad()
        {
            if (InstallManager != null)
            {
                ConnectionState = InstallManager.ConnectionState;
            }
            else
            {
                // The page cannot run without an InstallManager, so loading fails at once instead
                // of failing later in UpdateProgress.
                throw new ApplicationException("NetworkPrintersNotFoundPageView: Install Manager not initialized");
            }
            base.OnPageLoad();
        }

        //  This seemes Counter intuitive that the UpdateProgress function is setting the next page
        //    But this function is only activated when going to this page. This is called in the CSIView.xaml

        [AsyncAction(BlockInteraction = true)]
        public void UpdateProgress()
        {
            //if USB, Force Configure Device when we get to this Page and re-check on the launch of every page
            if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.UsbPresent))
            {
                // These states are cleared so that the checks below decide them again on each
                // visit.
                InstallManager.ConnectionState.RemoveState(ConnectionStatusType.IsBasicConnected);
                InstallManager.ConnectionState.RemoveState(ConnectionStatusType.IsWirelessConnected);
                try
                {
                    InstallPhase = InstallPhaseType.ConnectTheDevice;
                    RaisePropertyChanged("InstallPhase");

                    // The helpers called from here each overwrite NextPage. The last assignment
                    // made wins.
                    UsbSowConfigureDevice();
                }
                catch (Exception ex)
                {
                    Logger.LogVerbose("error encountered: " + ex.Message, LogCat.Config, LogVerb.Func);
                    Logger.LogError(ex, LogCat.Config);
                    // Any failure during USB configuration sends the user to ReconnectUSBPage.
                    // WifiPreConfigComplete is still raised so the view can move on.
                    NextPage = "ReconnectUSBPage";
                    RaisePropertyChanged("WifiPreConfigComplete");
                }
            }
            else //if Network over USB
            {
                // If the network-hardware-first path is not taken, this stays OperationSuccess and
                // the code falls through to the install branch.
                ReturnStatusType networkDiscoveryRetVal = ReturnStatusType.OperationSuccess;   //assume success for now.
                string devConnType = "";
                if (InstallerParams != null)
                {
                    devConnType = InstallerParams.GetOption("DevConnection").ToUpper();
                }

                Logger.LogInfo("PleaseWaitPage Connection Selection: " + InstallManager.ConnectionSelection + "IsNetworkHWFirst = " + InstallManager.IsNetworkHWFirst, LogCat.Config);
                try
                {
                    if (InstallManager.IsNetworkHWFirst && devConnType == "NETWORK")
                    {
                        Installer_NetworkPrinter iptemp = new Installer_NetworkPrinter();
                        iptemp.IPv4Address = InstallerParams.GetOption("DevIpAddress");

                        InstallManager.NetworkDeviceToInstall = iptemp;

                        InstallManager.DiscoverySelection = new DeviceDiscoverySelection()
                        {
                            DiscoverySelectionType = DeviceDiscoveryType.DeviceDiscoveryByIPv4Address,
                            IPv4Address = iptemp.IPv4Address
                        };

                        InstallManager.ConnectionSelection = DeviceConnectionType.DeviceConnectTypeTCP;

                        Logger.LogInfo("PleaseWaitPage Connection Selection: " + InstallManager.ConnectionSelection, LogCat.Config);
                        networkDiscoveryRetVal = RunDiscoverDevice();

                        // Cleared after one discovery attempt, so a later pass through this page
                        // does not repeat discovery by IP.
                        InstallManager.IsNetworkHWFirst = false;
                    }

                    // A device-not-found result is checked first, so it goes to
                    // ConnectionChoicePage without setting a user error or IsErrorUserWarning,
                    // unlike the failure branch below.
                    if (InstallManager.IsNetworkHWFirstDeviceNotFound)
                    {
                        Logger.LogInfo("No devices with matching IP found, setting NextPage to Connection Choice", LogCat.Config);

                        InstallManager.ConnectionSelection = DeviceConnectionType.DeviceConnectTypeNone;
                        InstallManager.NetworkDeviceToInstall = null;

                        // Progress is pushed to 98 before leaving, so the bar shows nearly
                        // complete on the error path too.
                        SetCurrentPercentage(98);
                        NextPage = "ConnectionChoicePage";
                        RaisePropertyChanged("DiscoveryProgressExpired");
                        
                    }
                    else if (networkDiscoveryRetVal.Equals(ReturnStatusType.FinishedFailed)
                        || networkDiscoveryRetVal.Equals(ReturnStatusType.OperationFail))
                    {
                        Logger.LogInfo("Saw FinishedFailError, Setting NextPage to Connection Choice", LogCat.Config);

                        InstallManager.ConnectionSelection = DeviceConnectionType.DeviceConnectTypeNone;
                        InstallManager.NetworkDeviceToInstall = null;
                        SetCurrentPercentage(98);
                        NextPage = "ConnectionChoicePage";

                        //Set userError Code for CSI Analytics

                        if (!InstallManager.IsUserErrorPresent)
                        {
                            Logger.LogInfo("Did not see a Error already set, setting to StartDeviceDiscoveryError", LogCat.Config);
                            InstallManager.SetUserError(UserError.StartDeviceDiscoveryError);
                        }

                        IsErrorUserWarning = true;
                        RaisePropertyChanged("DiscoveryProgressExpired");
                    }
                    else
                    {
                        InstallPhase = InstallPhaseType.Install;
                        RaisePropertyChanged("InstallPhase");

                        NextPage = InstallingSWPathNextPage;
                        try
                        {
                            InstallManager.StopListeningForPnPEvents();
                            // The handlers are subscribed before Install is called, so events
                            // raised during the install reach this page.
                            SubscribeToInstMgrInstallEvents();
                            networkDiscoveryRetVal = InstallManager.Install(true, InstallManager.NetworkDeviceToInstall);
                        }
                        catch (Exception ex3)
                        {
                            Logger.LogError("U/I UpdateProgress Exception: " + ex3.Message, LogCat.Config);
                            RaisePropertyChanged("ErrorPage");
                        }
                    }
                }
                catch (Exception ex2)
                {
                    Logger.LogError("U/I UpdateProgress Exception: " + ex2.Message, LogCat.Config);
                }
            }
        }

        private void UsbSowConfigureDevice()
        {
            // According to the original sequence diagram, the connection checks
            // take place prior to the wifi checks.  Just setting the progress indicator
            // the right place.

            InstallManager.ConnectionState.AddState(ConnectionStatusType.UsbSowInProgress);

            // The progress steps run 10, 15, 20, 25, 30–40, 50, 60, 70, 75, 80, 85, 90, in the
            // order of the checks.
            SetCurrentPercentage(10);
            InstallManager.ReLockPort();
            SetCurrentPercentage(15);
            // The && short-circuits. Without wireless, the Ethernet check is skipped and NextPage
            // stays DeviceNotWirelessPage. With a cable connected, NextPage stays
            // DisconnectEthernetPage and no Wi-Fi work is done.
            if (DoesDeviceHaveWireless() && IsEtherNetCableNotConnected())
            {
                CheckIfAssociatedOrTurnOnRadio();

                List<WiFiNetworkArchitecture> discoveredNetworks = ScanWiFiNetwork();

                SetupWiFiDeviceList(discoveredNetworks);

                // Sets CurrentWiFiNetwork, which AutoConfigWireless compares against the PC's
                // active BSSID.
                InstallManager.SetCurrentWiFiNetwork();

                // Runs after CheckIfAssociatedOrTurnOnRadio. If the PC's active network matches,
                // it overrides the NextPage chosen there with AutoCredentialsPage.
                AutoConfigWireless();
            }

            SetCurrentPercentage(90);
            RaisePropertyChanged("WifiPreConfigComplete");
        }

        private void CheckIfAssociatedOrTurnOnRadio()
        {
            SetCurrentPercentage(30);
            // Cleared at the start of each pass. It is re-added only in AutoConfigWireless when
            // the device is already on the PC's active network.
            InstallManager.ConnectionState.RemoveState(ConnectionStatusType.CurrentNetworkIsActive);
            if (InstallManager.IsDeviceAssociatedWithWifiNetwork)
            {
                Logger.LogVerbose("Device is already associated with wifi network", LogCat.UI);
                SetCurrentPercentage(40);
                NextPage = AlreadyOnNetworkPathNextPage;
            }
            else
            {
                SetCurrentPercentage(35);
                ReturnStatusType turnRadioOnResponse = InstallManager.TurnOnRadio();
                Logger.LogVerbose("TurnOnRadio" + turnRadioOnResponse.ToString(), LogCat.UI);
                SetCurrentPercentage(40);
                NextPage = UndirectedScanPathNextPage;
            }
        }
        private bool IsEtherNetCableNotConnected()
        {
            bool IsEthernetCableConnected = InstallManager.IsEthernetCableConnected;
            SetCurrentPercentage(25);
            Logger.LogVerbose("IsEthernetCableConnected: " + IsEthernetCableConnected, LogCat.UI);
            if (IsEthernetCableConnected)
            {
                Logger.LogVerbose("Ethernet Cable Is Connected. Going to DisconnectEthernetPage.  ", LogCat.UI);
                NextPage = "DisconnectEthernetPage";
                return false;
            }
            return true;
        }

        private bool DoesDeviceHaveWireless()
        {
            bool DoesDeviceHaveWireless = InstallManager.DoesDeviceHaveWireless;
            SetCurrentPercentage(20);
            Logger.LogVerbose("DoesDeviceHaveWireless: " + DoesDeviceHaveWireless, LogCat.UI);
            if (!DoesDeviceHaveWireless)
            {
                NextPage = "DeviceNotWirelessPage";
                return false;
            }
            return true;
        }

        private List<WiFiNetworkArchitecture> ScanWiFiNetwork()
        {
            List<WiFiNetworkArchitecture> discoveredNetworks = new List<WiFiNetworkArchitecture>();
            int retries = 0; // Number of retries at getting Networks - cap at 4.

            // Need to call GetDiscoveredNetworks which does WiFiNetworkScan and check for results
            //  if it returns empty with out exception, try again if less than max discovery retries

            do
            {
                discoveredNetworks = InstallManager.GetDiscoveredWifiNetworks();
                IncrementCurrentPercentage(1);
                retries++;
            }
            while (retries <= MaxDiscoveryRetries && discoveredNetworks.Count == 0);
            return discoveredNetworks;
        }

        private void SetupWiFiDeviceList(List<WiFiNetworkArchitecture> discoveredNetworks)
        {
            List<WiFiNetworkArchitecture> wifiList = new List<WiFiNetworkArchitecture>();
            List<WiFiNetworkArchitecture> badWifiList = new List<WiFiNetworkArchitecture>();

            bool foundHiddenSSID = false;
            int indexHiddenSSID = 0;

            string encryptionTypeString = string.Empty;

            SetCurrentPercentage(50);
            // With no networks found, CashedDiscoveredWifiList is still replaced, by an empty
            // list.
            if (discoveredNetworks.Count != 0)
            {
                foreach (var entry in discoveredNetworks)
                {
                    //Set the Encryption string here by converting the Enum with showing strings

                    switch (entry.AccessPointEncryptionType)
                    {
                        case WiFiEncryptionType.WiFiEncryptionTypeNone: //no security
                            encryptionTypeString = ResourceManagerService.GetResourceString("Resources", "strEncTypeNone");
                            if (string.IsNullOrEmpty(encryptionTypeString))
                                encryptionTypeString = "None";
                            break;
                        case WiFiEncryptionType.WiFiEncryptionTypeWEP: // Wired Equivilent Privacy
                            encryptionTypeString = ResourceManagerService.GetResourceString("Resources", "strEncTypeWEP");
                            if (string.IsNullOrEmpty(encryptionTypeString))
                                encryptionTypeString = "WEP";
                            break;
                        case WiFiEncryptionType.WiFiEncryptionTypeWPAEnterprise://WPA Enterprise
                            encryptionTypeString = ResourceManagerService.GetResourceString("Resources", "strEncTypeWPAEnterprise");
                            if (string.IsNullOrEmpty(encryptionTypeString))
                                encryptionTypeString = "WPA Enterprise";
                            break;
                        case WiFiEncryptionType.WiFiEncryptionTypeWPAPersonal: //WPA PSK
                            encryptionTypeString = ResourceManagerService.GetResourceString("Resources", "strEncTypeWPAPSK");
                            if (string.IsNullOrEmpty(encryptionTypeString))
                                encryptionTypeString = "WPA PSK";
                            break;
                        case WiFiEncryptionType.WiFiEncryptionTypeWPA2Personal:
                            encryptionTypeString = ResourceManagerService.GetResourceString("Resources", "strEncTypeWPA2PSK");
                            if (string.IsNullOrEmpty(encryptionTypeString))
                                encryptionTypeString = "WPA2 PSK";
                            break;
                        case WiFiEncryptionType.WiFiEncryptionTypeWPA2Enterprise: //WPA2 EAP
                            encryptionTypeString = ResourceManagerService.GetResourceString("Resources", "strEncTypeWPA2Enterprise");
                            if (string.IsNullOrEmpty(encryptionTypeString))
                                encryptionTypeString = "WPA2 Enterprise";
                            break;
                        default:
                            encryptionTypeString = ResourceManagerService.GetResourceString("Resources", "strEncTypeUnknown");
                            if (string.IsNullOrEmpty(encryptionTypeString))
                                encryptionTypeString = "Unknown";
                            break;
                    }

                    // For the SSIDDisplayString - if an SSID is hidden, replace it with ResourceString("(Hidden)")

                    if (entry.IsSSIDHidden())
                    {
                        // Every hidden network is shown with the same localized label instead of
                        // its SSID.
                        entry.SSIDDisplayString = HiddenSSID;
                        // This handles the case where a second or more hidden SSID broadcast is found as not the same network.
                        // If there is already one in the list to be added, combine into one.

                        if (foundHiddenSSID)
                        {
                            encryptionTypeString = ResourceManagerService.GetResourceString("Resources", "strEncTypeUnknown");
                            if (string.IsNullOrEmpty(encryptionTypeString))
                                encryptionTypeString = "Unknown";

                            // Later hidden broadcasts are folded into the first hidden entry
                            // rather than listed: it keeps the strongest signal, its encryption
                            // becomes Unknown because the merged broadcasts may differ, and it
                            // adopts a compatibility only while its own is still Unknown.
                            if (discoveredNetworks[indexHiddenSSID].AccessPointSignalStrength < entry.AccessPointSignalStrength)
                            {
                                discoveredNetworks[indexHiddenSSID].AccessPointSignalStrength = entry.AccessPointSignalStrength;
                            }
                            discoveredNetworks[indexHiddenSSID].AccessPointEncryptionTypeString = encryptionTypeString;  // Saves space be only having one encryption string.
                            discoveredNetworks[indexHiddenSSID].AccessPointEncryptionType = WiFiEncryptionType.WiFiEncryptionTypeUnknown;  // Saves space be only having one encryption string.
                            if (WiFiCompatibility.Unknown == discoveredNetworks[indexHiddenSSID].AccessPointCompatibility)
                            {
                                discoveredNetworks[indexHiddenSSID].AccessPointCompatibility = entry.AccessPointCompatibility;
                            }
                        }
                        else
                        {
                            entry.AccessPointEncryptionTypeString = encryptionTypeString;
                            // Remembers the position in discoveredNetworks, so later hidden
                            // entries are merged into that list element. The element itself is
                            // added to wifiList only after the loop.
                            indexHiddenSSID = discoveredNetworks.IndexOf(entry);
                            foundHiddenSSID = true;
                        }
                    }
                    else
                    {
                        entry.SSIDDisplayString = entry.AccessPointSSID;
                        entry.AccessPointEncryptionTypeString = encryptionTypeString;
                        //
                        // Hide incompatible networks
                        if (WiFiCompatibility.Compatible == entry.AccessPointCompatibility)
                        {
                            // Incompatible networks are not dropped. They are collected separately
                            // and appended after the good ones.
                            wifiList.Add(entry);
                        }
                        else
                        {
                            badWifiList.Add(entry);
                        }
                    }
                }
            }


            if (foundHiddenSSID)
            {
                // The single merged hidden entry goes after the compatible visible networks and
                // before the incompatible ones. The final order is compatible, hidden,
                // incompatible.
                wifiList.Add(discoveredNetworks[indexHiddenSSID]);
            }
            if (badWifiList.Count > 0)
            {
                wifiList.AddRange(badWifiList);	// Merge the good and bad Lists
            }
            SetCurrentPercentage(60);

            InstallManager.CashedDiscoveredWifiList = wifiList;
            SetCurrentPercentage(70);
        }

        private void AutoConfigWireless()
        {
            //This function does two basic things.
            //  1. It gets the active wifi network profile (if any) and checks to see if it matches a device found.
            //        if it does, it selects that network with the user profile key
            //        and sets the Next page to the Auto-Credentials page.
            //  2. It sets the Wifi profile list on the device in preparation for the completion of the install in the background

            string activeWifiBSSID = string.Empty;
            string current_BSSID = string.Empty;

            WiFiNetworkArchitecture activeWifiProfileFromPC = InstallManager.GetActiveWifiProfile();
            SetCurrentPercentage(75);

            // Without an active PC profile, no network is preselected and NextPage keeps the value
            // set by CheckIfAssociatedOrTurnOnRadio.
            if (activeWifiProfileFromPC.IsNotNull())
            {
                Logger.LogVerbose("Found active Network. PC SSID : " + activeWifiProfileFromPC.AccessPointSSID, LogCat.UI);
                activeWifiBSSID = activeWifiProfileFromPC.AccessPointBSSID.Replace(":", "").ToLowerInvariant();

                foreach (var entry in InstallManager.CashedDiscoveredWifiList)
                {
                    // Both BSSIDs are compared without colons and lowercased, so "a0:b1:c2:d3:e4:f5"
                    // matches "A0B1C2D3E4F5".
                    current_BSSID = entry.AccessPointBSSID.Replace(":", "").ToLowerInvariant();

                    if (WiFiCompatibility.Compatible == entry.AccessPointCompatibility && activeWifiBSSID == current_BSSID)
                    {
                        if (InstallManager.CurrentWiFiNetwork.IsNotNull())
                        {
                            if (InstallManager.CurrentWiFiNetwork.AccessPointBSSID.Replace(":", "").ToLowerInvariant() == activeWifiBSSID)
                            {
                                Logger.LogVerbose("Device is Currently connected to Active Network: " + InstallManager.CurrentWiFiNetwork.AccessPointSSID, LogCat.UI);
                                InstallManager.ConnectionState.AddState(ConnectionStatusType.CurrentNetworkIsActive);	// set variable to true when active network is part of future selected network
                            }
                        }


                        Logger.LogVerbose("Match. Device BSSID: " + current_BSSID + " PC BSSID: " + activeWifiProfileFromPC.AccessPointBSSID, LogCat.UI);
                        InstallManager.SelectedWifiNetwork = entry;
                        //Get the key if it's a secured network.
                        if (entry.AccessPointEncryptionType != WiFiEncryptionType.WiFiEncryptionTypeNone)
                        {
                            // The key is copied from the PC profile only for secured networks.
                            // Open networks keep no password.
                            InstallManager.SelectedWifiNetwork.SetPassword(activeWifiProfileFromPC);
                        }

                        Logger.LogVerbose("activeWifiProfileFromPC matches Device network: " + activeWifiProfileFromPC.AccessPointSSID, LogCat.UI);
                        NextPage = "AutoCredentialsPage";
                        // The flag records that AutoCredentialsPage was reached through an
                        // active-network match rather than a user choice.
                        InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork = true;
                        Logger.LogInfo("InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork: " + InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork, LogCat.Config);

                        Logger.LogVerbose("AutoConfig Complete. ", LogCat.UI);
                        break;
                    }
                    Logger.LogVerbose("NOT A Match. Device BSSID : " + current_BSSID + " PC BSSID: " + activeWifiProfileFromPC.AccessPointBSSID + " Device Supported = " + entry.AccessPointCompatibility, LogCat.UI);
                }
            }
            SetCurrentPercentage(80);
            // Called whether or not an active profile was found or matched, so the device profile
            // list is prepared in every case.
            InstallManager.SetupPCWifiProfileList(activeWifiProfileFromPC);
            SetCurrentPercentage(85);
        }

        public override void OnPageExit()
        {
            //Handle Error Cases here that would prevent going to the install complete page.
            // Much better to have only one place for this instead of on each page

            if (!InstallManager.ConnectionState.CheckState(ConnectionStatusType.UsbPresent))
            {
                if (InstallManager.IsRebootNeeded)
                {
                    RaisePropertyChanged("RebootIsNeeded");
                }
                else if (!InstallManager.IsUserErrorPresent && !InstallManager.IsNetworkHWFirstDeviceNotFound)
                {
                    SoftwareInstalled = true;
                    RaisePropertyChanged("SoftwareInstalled");

                    // After SoftwareInstalled is raised, the calling thread is held for two
                    // seconds before the base exit runs.
                    System.Threading.Thread.Sleep(2000);


                }
            }

            // Reset on every exit, so a not-found result affects only the pass that produced it.
            InstallManager.IsNetworkHWFirstDeviceNotFound = false;

            Logger.LogVerbose("Exiting Page: " + m_pageName, LogCat.Config);
            base.OnPageExit();
        }


        internal override bool IsValid()
        {
            // The page never blocks navigation on validation. Moving on is controlled by NextPage
            // and the raised properties.
            return true;
        }

        /// <summary>
        /// Written by CompleteEventReceiver when the event is raised and read by the polling loop
        /// in RunDiscoverDevice. Its final value becomes the return value.
        /// </summary>
        ReturnStatusType m_networkDiscoveryComplete = ReturnStatusType.ReturnStatusTypeStatusUnknown;

        public ReturnStatusType RunDiscoverDevice()
        {
            // The handlers are attached before discovery starts, so a completion raised right
            // after StartNetworkDeviceDiscovery is still received.
            InstallManager.StatusEvent += new EventHandler(StatusEventReceiver);
            InstallManager.NetworkDeviceDiscoveryComplete += new EventHandler(CompleteEventReceiver);
            // The polling loop below waits while this stays OperationPending. It has to be set
            // before discovery starts.
            m_networkDiscoveryComplete = ReturnStatusType.OperationPending;

            //At this point, we're telling the install manager to look for specific printers from a filtered list
            // We have a specific device, so filter for that
            ReturnStatusType retVal;
            retVal = InstallManager.StartNetworkDeviceDiscovery(InstallManager.NetworkModelFilter, InstallManager.DiscoverySelection.IPv4Address, DeviceDiscoveryType.DeviceDiscoveryByIPv4Address);

            if (!(ReturnStatusType.OperationPending == retVal))
            {
                Logger.LogError("Could not start Discovery", LogCat.Interactions);
                InstallManager.StatusEvent -= new EventHandler(StatusEventReceiver);
                InstallManager.NetworkDeviceDiscoveryComplete -= new EventHandler(CompleteEventReceiver);
                return ReturnStatusType.FinishedFailed;
            }

            //there are some issues with this event, wait a little while before looking to make sure it has a chance to be fired
            System.Threading.Thread.Sleep(1000);
            // This loop has no timeout. It ends only when CompleteEventReceiver stores a status
            // other than OperationPending, which happens only for a NetworkDiscoveryComplete
            // event.
            while (ReturnStatusType.OperationPending == m_networkDiscoveryComplete)
            {
                //wait for the discovery to complete
                Thread.Sleep(1000);
            }
            List<Installer_NetworkPrinter> devices = InstallManager.GetDiscoveredNetworkDevices();

            if (devices.Count < 1)
            {
                Logger.LogError("Device Not found", LogCat.Config);
                // Flagged here so that UpdateProgress takes its device-not-found branch. That
                // branch is checked before the return status, even though this path also returns
                // FinishedFailed.
                InstallManager.IsNetworkHWFirstDeviceNotFound = true;
                InstallManager.StatusEvent -= new EventHandler(StatusEventReceiver);
                InstallManager.NetworkDeviceDiscoveryComplete -= new EventHandler(CompleteEventReceiver);
                return ReturnStatusType.FinishedFailed;
            }
            else
            {
                // Only the first discovered device is installed, even if several answer at the
                // filtered IPv4 address.
                InstallManager.NetworkDeviceToInstall = devices[0];
                Logger.LogInfo("found device: " + InstallManager.NetworkDeviceToInstall.HardwareAddress, LogCat.Config);
            }

            //unregister handlers
            InstallManager.StatusEvent -= new EventHandler(StatusEventReceiver);
            InstallManager.NetworkDeviceDiscoveryComplete -= new EventHandler(CompleteEventReceiver);

            retVal = m_networkDiscoveryComplete;
            return retVal;
        }

        void StatusEventReceiver(object sender, EventArgs eArgs)
        {
            //Progress event is sent after connecting to a device, but prior to querying for information

            StatusEventData iArgs = (StatusEventData)eArgs;
            Logger.LogInfo("recieved Completion Event: " + iArgs.EventType + " Status: " + iArgs.CurrentStatus, LogCat.Interactions);

            return;
        }

        void CompleteEventReceiver(object sender, EventArgs eArgs)
        {
            //Completion event is sent when the InstallManager is done at some predetermined step

            CompletionEventData iArgs = (CompletionEventData)eArgs;
            Logger.LogInfo("recieved Completion Event: " + iArgs.EventType + " Status: " + iArgs.Status, LogCat.Interactions);

            switch (iArgs.EventType)
            {
                case StatusEventType.NetworkDiscoveryComplete:
                    m_networkDiscoveryComplete = iArgs.Status;
                    break;
                default:
                    Logger.LogError("recieved unknown Completion Event: " + iArgs.EventType, LogCat.Interactions);
                    break;
            }

            return;

        }
    }
}
