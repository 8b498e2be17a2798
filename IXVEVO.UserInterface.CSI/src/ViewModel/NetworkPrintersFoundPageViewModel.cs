/*
 * Lists the printers found on the network so the user can pick one, and decides where Next leads.
 * OnPageLoad starts from the network path and switches to the USB disconnect page when a USB cable
 * is still attached. It also switches there when a SmartInstall device is detected on a wired or
 * wireless connection; in that case a background check may put the earlier target back.
 * UpdateDiscoveredList rebuilds the bound collection from InstallManager.DiscoveredDevices, and
 * the Sort methods reorder its default view. IsValid hands the chosen printer to the
 * InstallManager. ContinueWifiSetup moves the connection state toward USB setup or back to the
 * network path.
 */
using System;
using CommonServiceLocator;
using IXVEVO.CommonTools.CSI;
using System.Collections.Generic;
using System.Windows.Data;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class NetworkPrintersFoundPageViewModel : CSIPageViewModelBase
    {
        private List<Installer_NetworkPrinter> m_discoveredDevices;
        /// <summary>
        /// The collection the view binds to. It is assigned only here and refilled by
        /// UpdateDiscoveredList, so its default view and any sort on it stay attached.
        /// </summary>
        private ObservableCollection<Installer_NetworkPrinter> m_discoveredPrinters = new System.Collections.ObjectModel.ObservableCollection<Installer_NetworkPrinter>();
        private Installer_NetworkPrinter m_selectedDevice;
        private int m_selectedIndex;
        /// <summary>
        /// Overwritten from InstallManager.ConnectionSelection on every load.
        /// </summary>
        private DeviceConnectionType m_DeviceConnectionType = DeviceConnectionType.Wired20;
        /// <summary>
        /// Kept together with m_lastDirection so that a second click on the same column reverses
        /// the order.
        /// </summary>
        private string m_lastHeaderClicked;
        private ListSortDirection m_lastDirection;

        public string WirelessPathNextPage { get; set; }
        public string NetworkPathNextPage { get; set; }
        public string USBDisconnectNextPage { get; private set; }
        private string m_previousNextPage;
        public bool DisableDeviceSelection
        {
            get { return m_DisableDeviceSelection; }
            set { m_DisableDeviceSelection = value; }
        }

        public NetworkPrintersFoundPageViewModel()
        {
			m_selectedIndex = 0;
			HasBackEnabled = true;
			HasCancelEnabled = true;
			HasHelpEnabled = true;
			HasNextEnabled = true;

			// Set a Phase
			InstallPhase = InstallPhaseType.ConnectTheDevice;
			
            m_pageName = "NetworkPrintersFoundPage";
			
			HelpContent = "WiredHelp";
			this.WirelessPathNextPage = "DirectConnectPage";
			this.NetworkPathNextPage = "PleaseWaitPage";
			this.USBDisconnectNextPage = "DisconnectUSBPage";

            //Setting the m_previousNextPage initially to the NetworkPathNextPage so that if we go "Back". we will go to the correct Next Page
            m_previousNextPage = NetworkPathNextPage;
            DisableDeviceSelection = false;
		}

        /// <summary>
        /// Set when Wi-Fi setup continues over USB, and cleared by the other ContinueWifiSetup
        /// branch and on every load.
        /// </summary>
        private bool m_DisableDeviceSelection;

        #region Public Members

        public ObservableCollection<Installer_NetworkPrinter> DiscoveredPrinters
        {
            get
            {
                return m_discoveredPrinters;
            }
        }
        public Installer_NetworkPrinter SelectedDevice
        {
            get
            {
                return m_selectedDevice;
            }
            set
            {
                m_selectedDevice = value;
            }
        }
        public int IndexSelection
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                m_selectedIndex = value;
            }
        }

        public DeviceConnectionType DeviceConnType
        {
            get
            {
                return m_DeviceConnectionType;
            }
            set
            {
                m_DeviceConnectionType = value;
            }
        }
        private IConnectionState m_connectionState;

        /// <summary>
        /// Copied from the InstallManager on each load, so it reflects the state at the last load.
        /// </summary>
        public IConnectionState ConnectionState { get { return m_connectionState; } set { m_connectionState = value; } }
		#endregion

		public override void OnPageLoad()
		{
            //Set the next page
		    NextPage = NetworkPathNextPage;
            DisableDeviceSelection = false;
			HelpContent = "WiredHelp";

			// A null InstallManager throws, so every step below can use it.
			if (InstallManager != null)
			{
                //If a USB cable is still connected,
                //change the next page to allow the user to unplug 
                //the USB cable
                if (!InstallManager.ConnectionState.CheckState(ConnectionStatusType.NoUSBCablePresent) &&
                    InstallManager.ConnectionState.CheckState(ConnectionStatusType.UsbCableConnected))
                {
                    // Reached only when a cable is reported connected and the NoUSBCablePresent
                    // flag is absent.
                    Logger.LogVerbose("setting Next page to DisconnectUSBPage", LogCat.InstallInterface, LogVerb.Procedure);
                    NextPage = USBDisconnectNextPage;
                }
                else
                {
                    // When the flag is set, as SwitchToUSBSOW leaves it, this load keeps the
                    // network path. The flag is then removed, so the next load checks the cable
                    // again.
                    InstallManager.ConnectionState.RemoveState(ConnectionStatusType.NoUSBCablePresent);
                }

                m_DeviceConnectionType = InstallManager.ConnectionSelection;
                this.ConnectionState = InstallManager.ConnectionState;
                Logger.LogVerbose(@"ConnectionState= " + ConnectionState, LogCat.InstallInterface, LogVerb.Procedure);
				if (InstallManager.ConnectionSelection == DeviceConnectionType.Wireless80211)
				{
					HelpContent = "WirelessHelp";
				}

                try
                {

                    // Writes a line such as "PrintersDiscoveredWired20=3" from the enum name and
                    // the device count. A failure here is only logged, so the page still loads.
                    Logger.InstallReportInfo("PrintersDiscovered" + InstallManager.ConnectionSelection + "=" + InstallManager.GetDiscoveredNetworkDevices().Count);
                }
                catch (Exception)
                {
                    Logger.LogInfo("Exception occured attempting to write to the Install Report.", LogCat.InstallInterface);
                }
			}
			else
			{
				throw new ApplicationException("NetworkPrintersFoundPageView: Install Manager not initialized");
			}
			// Reset on every load, so a value set from outside lasts only until the next load.
			WirelessPathNextPage = "DirectConnectPage";

            //If SmartInstall device is connected, change the next page to the unplug usb cable page
            if (IsSmartInstallDeviceConnectedOnNetwork())
            {
                ChangeSmartInstallNextPageOnlyIfStillConnected();
            }
			base.OnPageLoad();
		}

        private void ChangeSmartInstallNextPageOnlyIfStillConnected()
        {
            // The current target is saved and Next switches to the disconnect page at once. A
            // thread-pool thread then checks again, passing true, and restores the saved target if
            // the device is gone and Next still leads to the disconnect page, so a target the user
            // chose meanwhile stays.
            m_previousNextPage = NextPage;
            NextPage = USBDisconnectNextPage;
            Logger.LogVerbose("changing next page because SmartInstall device was connected", LogCat.InstallInterface, LogVerb.Procedure);
            ThreadPool.QueueUserWorkItem(o =>
            {
                if (!InstallManager.IsSmartInstallDeviceConnected(true) && NextPage == USBDisconnectNextPage)
                {
                    NextPage = m_previousNextPage;
                    Logger.LogVerbose("SmartInstall device no longer connected. Changing to previousPage: " + m_previousNextPage,
                        LogCat.InstallInterface, LogVerb.Procedure);
                }
            });
        }

        private bool IsSmartInstallDeviceConnectedOnNetwork()
        {
            // The NextPage test skips the SmartInstall redirect when the USB check has already
            // chosen the disconnect page. This keeps m_previousNextPage from being overwritten
            // with the disconnect page itself. Only Wired20 and Wireless80211 selections qualify.
            return InstallManager.IsSmartInstallDeviceConnected(false) && 
                NextPage != USBDisconnectNextPage && IsWiredorWireless();
        }

        private bool IsWiredorWireless()
        {
            return InstallManager.ConnectionSelection == DeviceConnectionType.Wired20 ||
                   InstallManager.ConnectionSelection == DeviceConnectionType.Wireless80211;
        }

        public void SwitchToUSBSOW()
        {
            // Sets UsbPresent and adds NoUSBCablePresent, so the next OnPageLoad skips its
            // USB-cable redirect once.
            InstallManager.ConnectionState.SetState(ConnectionStatusType.UsbPresent);
            InstallManager.ConnectionState.AddState(ConnectionStatusType.NoUSBCablePresent);
        }

        public void ContinueWifiSetup(bool continueWifiSetup)
        {
            // When true: switch to USB setup, lock device selection and send Next to the page
            // DetermineNextWirelessPage returns. When false: mark the device powered off, unlock
            // selection and restore the network path.
            if (continueWifiSetup)
            {
                SwitchToUSBSOW();
                DisableDeviceSelection = true;
                RaisePropertyChanged("DisableDeviceSelection");
                this.NextPage = DetermineNextWirelessPage();
            }
            else
            {
                InstallManager.ConnectionState.SetState(ConnectionStatusType.PoweredOff);

                DisableDeviceSelection = false;
                RaisePropertyChanged("DisableDeviceSelection");
                this.NextPage = NetworkPathNextPage;
            }
        }

        public void UpdateDiscoveredList()
        {
            // Cleared and refilled from InstallManager.DiscoveredDevices. The Contains test drops
            // repeats, as Installer_NetworkPrinter equality defines them, so a printer listed
            // twice appears once. A null device list makes the foreach throw.
            m_discoveredPrinters.Clear();
            m_discoveredDevices = InstallManager.DiscoveredDevices;

            foreach (Installer_NetworkPrinter p in m_discoveredDevices)
            {
                if (!m_discoveredPrinters.Contains(p))
                {
                    m_discoveredPrinters.Add(p);
                }
            }

            // The selection goes back to the first row after each refresh.
            IndexSelection = 0;
            RaisePropertyChanged("IndexSelection");
        }

        public void PreviousPageOverride()
        {
            // Once this is called, Back leads to ConnectionChoicePage.
            PreviousPage = "ConnectionChoicePage";
        }

        public void SearchAgain()
        {
            // Raises a SearchAgain change notification for listeners to act on.
            RaisePropertyChanged("SearchAgain");
        }

		public void ModelNameSort()
		{
			SortColumn("ModelName");
		}
		public void IPAddressSort()
		{
			SortColumn("IPv4Address");
		}
		public void HardwareAddressSort()
		{
			SortColumn("HardwareAddress");
		}
		public void HostnameSort()
		{
			SortColumn("HostName");
		}
		/// <summary>
		/// A new column sorts ascending, and clicking the same column again flips the direction.
		/// For example, clicking ModelName, ModelName, IPv4Address gives ascending, then
		/// descending, then ascending by address.
		/// </summary>
		private void SortColumn(string headerClicked)
		{
			ListSortDirection direction;
			if ( headerClicked != m_lastHeaderClicked)
			{
				direction = ListSortDirection.Ascending;
			}
			else 
			{
				if(m_lastDirection == ListSortDirection.Ascending)
				{
					direction = ListSortDirection.Descending;
				}
				else
				{
					direction = ListSortDirection.Ascending;
				}
			}

			ICollectionView listView = CollectionViewSource.GetDefaultView(DiscoveredPrinters);
			if (listView != null)
			{
				// Earlier sort keys are cleared, so only the clicked column orders the list. Each
				// name passed in is used as a property path on Installer_NetworkPrinter.
				listView.SortDescriptions.Clear();
				SortDescription sD = new SortDescription(headerClicked, direction);
				listView.SortDescriptions.Add(sD);
				listView.Refresh();
			}
			// Stored even when no view was found, so the next click on this column reverses the
			// direction.
			m_lastHeaderClicked = headerClicked;
			m_lastDirection = direction;
		}

        /// <summary>
        /// Returns true only when a printer is selected and an InstallManager is present. A passing
        /// check also stores that printer as NetworkDeviceToInstall.
        /// </summary>
        internal override bool IsValid()
		{
            //Once a printer is selected, communicate it to the InstallManager
            if ((InstallManager != null) && (m_selectedDevice != null))
            {
                InstallManager.NetworkDeviceToInstall = m_selectedDevice;
			    return true;
            }
            else
            {
                return false;
            }
		}
    }
}
