/*
 * Backs the page listing the Wi-Fi networks the install manager has already discovered, and
 * decides from the user's choice which page Next leads to. Picking a network or toggling manual
 * entry runs DetermineNextPage. Manual entry, or no selection, leads to WifiManualSSIDPage. A
 * network whose BSSID matches the device's current network, or an open visible network, leads to
 * PleaseWaitWifiPage. A secured or hidden network goes through a search of the computer's saved
 * profiles, which may lead to AutoCredentialsPage. Along the way the manager's SelectedWifiNetwork
 * and the UnsecuredNetwork flag in its connection state are updated. Clicking the same column
 * header again reverses the sort.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class WifiNetworksFoundPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// The row the user picked. The setter copies it into InstallManager.SelectedWifiNetwork.
        /// ManualSSID(true) clears the manager's copy, and ManualSSID(false) restores it from this
        /// field.
        /// </summary>
        WiFiNetworkArchitecture m_selectedNetwork;
        /// <summary>
        /// Header and direction of the last sort, which SortColumn uses to decide whether to
        /// reverse the direction.
        /// </summary>
        private string m_lastHeaderClicked = string.Empty;
        private ListSortDirection m_lastDirection;
        /// <summary>
        /// The network the device is currently on. It is refreshed on each list rebuild, and
        /// DeviceAlreadyAssociated compares it with the selection by BSSID.
        /// </summary>
        private WiFiNetworkArchitecture m_currentWiFi;
        private ObservableCollection<WiFiNetworkArchitecture> m_discoveredNetworks;
        private bool m_disableWifiNWDeviceSelection;
        /// <summary>
        /// Reset to 0 and announced on every list rebuild.
        /// </summary>
        private int m_indexSelection;

        public WifiNetworksFoundPageViewModel()
        {
            IndexSelection = 0;
            m_discoveredNetworks = new ObservableCollection<WiFiNetworkArchitecture>();
            
            HasNextEnabled = true;
            HasBackEnabled = true;
            HasHelpEnabled = true;
            HasCancelEnabled = true;
            InstallPhase = InstallPhaseType.Install;
            m_pageName = "WifiNetworksFoundPage";
            HelpContent = "WirelessHelp";
            DisableWifiNWDeviceSelection = false;
        }

        /// <summary>
        /// Set by ManualSSID and cleared on page load. While true, DetermineNextPage always picks
        /// manual entry and skips the network checks.
        /// </summary>
        bool m_isManualChecked = false;

        /// <summary>
        /// To avoid setting the WiFiNetworkList repeatedly and subscribing to events many times, 
        /// we will get the WifiNetworkList when the UI requests it, 
        /// and consistently update the information in the WifiNetworkList.
        /// </summary>
        public ObservableCollection<WiFiNetworkArchitecture> DiscoveredNetworks
        {
            get
            {
                #region Update datagrid and connection state
                // Every read clears and refills the collection from the manager's cached list and
                // resets IndexSelection to 0. A binding refresh or a call to SortColumn therefore
                // rebuilds the list.
                this.UpdateDiscoveredWifiList();
                #endregion
                return m_discoveredNetworks;
            }
        }

        public WiFiNetworkArchitecture SelectedNetwork
        {
            get { return m_selectedNetwork; }
            set
            {
                // Each assignment recomputes NextPage, so the target always follows the current
                // row.
                m_selectedNetwork = value;
                // The value is null when the list is rebuilt or the selection cleared.
                InstallManager.SelectedWifiNetwork = value;
                DetermineNextPage();
                Logger.LogVerbose("Selected NW: " + (m_selectedNetwork == null ? "none" : m_selectedNetwork.AccessPointSSID), LogCat.All);
            }
        }

        public bool DisableWifiNWDeviceSelection
        {
            get { return m_disableWifiNWDeviceSelection; }
            set { m_disableWifiNWDeviceSelection = value; }
        }

        public int IndexSelection
        {
            get { return m_indexSelection; }
            set { m_indexSelection = value; }
        }

        /// <summary>
        /// Refills the same ObservableCollection instance rather than replacing it, so views bound
        /// to it receive the change notifications.
        /// </summary>
        public void UpdateDiscoveredWifiList()
        {
            m_discoveredNetworks.Clear();
            foreach (WiFiNetworkArchitecture network in InstallManager.CashedDiscoveredWifiList)
            {
                m_discoveredNetworks.Add(network);
            }
            Logger.InstallReportInfo("DiscoveredNetworksCount=" + m_discoveredNetworks.Count);
            IndexSelection = 0;
            RaisePropertyChanged("IndexSelection");
            m_currentWiFi = InstallManager.CurrentWiFiNetwork;
        }

        /// <summary>
        /// Manual mode clears the manager's selection and disables the network list. Leaving manual
        /// mode restores the last picked row and enables the list again. Either way NextPage is
        /// recomputed.
        /// </summary>
        public void ManualSSID(bool isManualChecked)
        {
            m_isManualChecked = isManualChecked;
            if (isManualChecked)
            {
                InstallManager.SelectedWifiNetwork = null;  // Pressed manual button
                DisableWifiNWDeviceSelection = true;
                RaisePropertyChanged("DisableWifiNWDeviceSelection");
            }
            else
            {
                InstallManager.SelectedWifiNetwork = m_selectedNetwork;
                DisableWifiNWDeviceSelection = false;
                RaisePropertyChanged("DisableWifiNWDeviceSelection");
            }
            DetermineNextPage();
        }

        public void PreviousPageOverride()
        {
            PreviousPage = "ConnectionChoicePage";
        }

        /// <summary>
        /// Only raises a change named SearchWifiAgain. No list work happens in this class.
        /// </summary>
        public void SearchWifiAgain()
        {
            RaisePropertyChanged("SearchWifiAgain");
        }

        /// <summary>
        /// The strings passed to SortColumn are property names on the listed items, used by the
        /// SortDescription.
        /// </summary>
        public void SSIDSort()
        {
            this.SortColumn("SSIDDisplayString");
        }

        public void SignalStrengthSort()
        {
            this.SortColumn("SignalStrength");
        }

        public void EncryptionTypeSort()
        {
            this.SortColumn("EncryptionType");
        }

        /// <summary>
        /// Manual entry takes priority. Next comes the check for a device already on the selected
        /// network, which sets NextPage itself when it returns true. Only after that is the
        /// selection classified. DeviceAlreadyAssociated also sets or clears the UnsecuredNetwork
        /// flag each time it runs.
        /// </summary>
        private void DetermineNextPage()
        {
            if (m_isManualChecked)
            {
                Logger.LogVerbose("User asked to specify NW manually: " + m_isManualChecked, LogCat.All);
                NextPage = "WifiManualSSIDPage";
                // We still need to know if the device is connected to an Unsecured WCI even if the user clicks manual entry. 
                // If he connects with a pass key for that network, it will  install with the key even though the device associated with an unsecured WCI
                // In this case the device wouldnt be properly secured, so we should remove the state
                InstallManager.ConnectionState.RemoveState(ConnectionStatusType.UnsecuredNetwork);
            }
            else if (!DeviceAlreadyAssociated())
            {
                ChooseNextPageBasedOnSelectedNetwork();
            }
        }

        /// <summary>
        /// With no selection the page leads to manual entry. A hidden SSID or any security type
        /// other than OPEN goes to the profile search. An open visible network goes straight to
        /// PleaseWaitWifiPage.
        /// </summary>
        private void ChooseNextPageBasedOnSelectedNetwork()
        {
            if (m_selectedNetwork == null)
            {
                Logger.LogVerbose("No network selected", LogCat.All);
                NextPage = "WifiManualSSIDPage";
            }
            else if (m_selectedNetwork.IsSSIDHidden() || m_selectedNetwork.AccessPointEncryptionType != WiFiEncryptionType.OPEN)
            {
                Logger.LogVerbose("Is SSID hidden: " + m_selectedNetwork.IsSSIDHidden(), LogCat.All);
                Logger.LogVerbose("AP encryption type: " + m_selectedNetwork.AccessPointEncryptionType, LogCat.All);
                CompareNetworkAgainstComputerProfiles();
            }
            else
            {
                NextPage = "PleaseWaitWifiPage";
            }
        }

        private void CompareNetworkAgainstComputerProfiles()
        {

            // Manual entry is the default, and it changes only when a saved profile matches. It
            // stays as the result when the manager has no selection, when the network is
            // UNSUPPORTED, when there is no profile list, or when nothing matches.
            NextPage = "WifiManualSSIDPage";
            if (InstallManager.SelectedWifiNetwork == null)
            {
                Logger.LogVerbose("No network selected to compare against", LogCat.All);
                return;
            }

            // Clear out the Password on the set in case user gives invalid WPA/WEP key and goes back to the this page.
            InstallManager.SelectedWifiNetwork.ClearPasswords();
            Logger.LogVerbose("Selected NW to check against: " + m_selectedNetwork.AccessPointSSID, LogCat.All);
            if (m_selectedNetwork.AccessPointCompatibility == WiFiCompatibility.UNSUPPORTED)
            {
                Logger.LogVerbose("Selected NW is unsupported", LogCat.All);
                return;
            }
            if (InstallManager.CachedPcWifiProfileList != null)
            {
                // The first matching profile wins. Its password is copied onto the selection, the
                // auto-credential flag is set to false, and the search stops.
                foreach (WiFiNetworkArchitecture computerProfile in InstallManager.CachedPcWifiProfileList)
                {
                    if (DoesComputerProfileMatch(computerProfile))
                    {
                        Logger.LogVerbose("Matched a PC Network against selected NW: " + computerProfile.AccessPointSSID, LogCat.All);
                        NextPage = "AutoCredentialsPage";
                        InstallManager.SelectedWifiNetwork.SetPassword(computerProfile);
                        InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork = false;
                        Logger.LogInfo("InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork: "
                            + InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork, LogCat.All);
                        return;
                    }
                    else
                    {
                        Logger.LogVerbose("Not a Match: " + computerProfile.AccessPointSSID, LogCat.All);
                    }
                }
                Logger.LogVerbose("Did not find a match for: " + m_selectedNetwork.AccessPointSSID, LogCat.All);
            }
        }

        /// <summary>
        /// The SSIDs must be exactly equal. WPAPSK and WPA2PSK count as interchangeable, and every
        /// other security type must match exactly. For example, a selected WPA2PSK "Home" matches a
        /// saved WPAPSK "Home", but a WEP "Home" matches only a WEP profile.
        /// </summary>
        private bool DoesComputerProfileMatch(WiFiNetworkArchitecture computerProfile)
        {
            if (computerProfile.AccessPointSSID == m_selectedNetwork.AccessPointSSID)
            {
                Boolean matches = false;
                if ((WiFiEncryptionType.WPAPSK == m_selectedNetwork.AccessPointEncryptionType) || (WiFiEncryptionType.WPA2PSK == m_selectedNetwork.AccessPointEncryptionType))
                {
                    matches = ((WiFiEncryptionType.WPAPSK == computerProfile.AccessPointEncryptionType) || (WiFiEncryptionType.WPA2PSK == computerProfile.AccessPointEncryptionType));
                }
                else
                {
                    matches = (computerProfile.AccessPointEncryptionType == m_selectedNetwork.AccessPointEncryptionType);
                }
                return matches;
            }
            else
                return false;
        }

        /// <summary>
        /// True only when both the current and the selected network exist and have equal BSSIDs. In
        /// that case NextPage becomes PleaseWaitWifiPage and the UnsecuredNetwork flag is set.
        /// </summary>
        private bool DeviceAlreadyAssociated()
        {
            if (m_currentWiFi != null && m_selectedNetwork != null)
            {
                Logger.LogVerbose("Device's BSSID: " + m_currentWiFi.AccessPointBSSID, LogCat.All);
                Logger.LogVerbose("Selected NW's BSSID: " + m_selectedNetwork.AccessPointBSSID, LogCat.All);
                if (m_currentWiFi.AccessPointBSSID == m_selectedNetwork.AccessPointBSSID)
                {
                    NextPage = "PleaseWaitWifiPage"; // Device already associated.
                    InstallManager.ConnectionState.AddState(ConnectionStatusType.UnsecuredNetwork);
                    return true;
                }
            }
            Logger.LogVerbose("Device's BSSID does not match Selected NW BSSID. ", LogCat.All);
            // Every path that does not match, including a missing current or selected network,
            // clears the UnsecuredNetwork flag.
            InstallManager.ConnectionState.RemoveState(ConnectionStatusType.UnsecuredNetwork);
            return false;
        }

        /// <summary>
        /// Clicking a new header sorts ascending, and each repeat click on the same header reverses
        /// the direction. For example, clicking SignalStrength twice gives Ascending and then
        /// Descending, and a following click on SSID starts Ascending again.
        /// </summary>
        private void SortColumn(String headerClicked)
        {
            ListSortDirection direction;
            if (headerClicked != m_lastHeaderClicked)
            {
                direction = ListSortDirection.Ascending;
            }
            else
            {
                if (m_lastDirection == ListSortDirection.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }
            }

            // Reading DiscoveredNetworks here rebuilds the list first. The default view of that
            // collection is then sorted by this single key only.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(DiscoveredNetworks);
            if (dataView != null)
            {
                dataView.SortDescriptions.Clear();
                SortDescription sort = new SortDescription(headerClicked, direction);
                dataView.SortDescriptions.Add(sort);
                dataView.Refresh();
            }
            m_lastHeaderClicked = headerClicked;
            m_lastDirection = direction;

        }
        internal override bool IsValid()
        {
            return true;
        }

        public override void OnPageLoad()
        {
            // Each visit starts outside manual mode with the network list enabled. NextPage is not
            // recomputed here.
            m_isManualChecked = false;
            DisableWifiNWDeviceSelection = false;
            RaisePropertyChanged("DisableWifiNWDeviceSelection");

            base.OnPageLoad();
        }


    }
}
