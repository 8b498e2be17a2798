/*
 * Shown when no network printer was found. Next is disabled, the help content follows the
 * connection type, and a zero printer count is written to the install report. PreviousPageOverride
 * picks the Back target, and SwitchToUSBSOW marks the connection state for USB setup the same way
 * as on the printers-found page.
 */
using System;
using CommonServiceLocator;
using IXVEVO.CommonTools.CSI;
using System.Management;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// View model for the NetworkPrintersNotFoundPage
    /// </summary>
    public class NetworkPrintersNotFoundPageViewModel : CSIPageViewModelBase
    {
		public NetworkPrintersNotFoundPageViewModel()
		{
			HasBackEnabled = true;
			HasCancelEnabled = true;
			HasHelpEnabled = true;
			HasNextEnabled = false;
			// Set a Phase
			InstallPhase = InstallPhaseType.ConnectTheDevice;
			m_pageName = "NetworkPrintersNotFoundPage";
			HelpContent = "WiredHelp";
		}

        private IConnectionState m_connectionState;

        public IConnectionState ConnectionState { get { return m_connectionState; } set { m_connectionState = value; } }

        public void SwitchToUSBSOW()
        {
            InstallManager.ConnectionState.SetState(ConnectionStatusType.UsbPresent);
            // Adding NoUSBCablePresent makes the next load of the printers-found page skip its
            // USB-cable redirect once.
            InstallManager.ConnectionState.AddState(ConnectionStatusType.NoUSBCablePresent);
        }

        public override void OnPageLoad()
        {
			HelpContent = "WiredHelp";
            if (InstallManager != null)
            {
            	
                this.ConnectionState = InstallManager.ConnectionState;
                Logger.LogVerbose(@"ConnectionState = " + ConnectionState, LogCat.InstallInterface, LogVerb.Procedure);

				if (InstallManager.ConnectionSelection == DeviceConnectionType.Wireless80211)
				{
					HelpContent = "WirelessHelp";
				}
            }
            else
            {
                throw new ApplicationException("NetworkPrintersNotFoundPageView: Install Manager not initialized");
            }
			// Writes a line such as "PrintersDiscoveredWireless80211=0". It runs after the null
			// check because it reads the InstallManager.
			Logger.InstallReportInfo("PrintersDiscovered" + InstallManager.ConnectionSelection + "=0");

			base.OnPageLoad();
		}

		public void PreviousPageOverride()
		{

			// Back goes to PleaseWaitPage only for a wireless selection with UsbPresent set; every
			// other case returns to ConnectionChoicePage.
			if (InstallManager.ConnectionSelection == DeviceConnectionType.Wireless80211)
			{
				if(InstallManager.ConnectionState.CheckState(ConnectionStatusType.UsbPresent))
				{
					PreviousPage = "PleaseWaitPage";
				}
				else
				{
			    	PreviousPage = "ConnectionChoicePage";
				}
			}
			else
			{
				PreviousPage = "ConnectionChoicePage";
			}
		}

		public void SearchAgain()
		{
			RaisePropertyChanged("SearchAgain");
		}
		internal override bool IsValid()
		{
			return true;
		}
    }
}
