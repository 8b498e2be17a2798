using System;
using CommonServiceLocator;

using Action = Caliburn.PresentationFramework.Actions;
using System.Windows.Threading;
using System.Windows.Controls;

using Caliburn.PresentationFramework.ApplicationModel;
using System.Management;

using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// Wizard page that lets the user pick automatic or manual wireless setup. The choice only sets
    /// NextPage, and IsValid always lets navigation proceed.
    /// </summary>
    public class AutoCredentialsPageViewModel : CSIPageViewModelBase
    {
        #region Constructors
        public AutoCredentialsPageViewModel()
        {
            //set buttons
            HasNextEnabled = true;
            HasBackEnabled = true;
            HasHelpEnabled = true;
            HasCancelEnabled = true;
            
            this.InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "AutoCredentialsPage";

            this.HelpContent = "WirelessHelp";			
            SSIDUserInput = String.Empty;
            ActivePcNetworkDetected = false;
        }
        #endregion

        #region Data
        bool m_autoConfigYes;
        public bool AutoConfigYes
        {
            get { return m_autoConfigYes; }
            set { m_autoConfigYes = value; }
        }

        bool m_autoConfigNo;
        public bool AutoConfigNo
        {
            get { return m_autoConfigNo; }
            set { m_autoConfigNo = value; }
        }

        bool m_activePCNetworkDetected = false;
        public bool ActivePcNetworkDetected
        {
            get { return m_activePCNetworkDetected; }
            set { m_activePCNetworkDetected = value; }
        }

        string m_manualPageSsid;
        public string SSIDUserInput
        {
            get { return m_manualPageSsid; }
            set { m_manualPageSsid = value; }
        }

        IXVEVO.DeviceCommunication.CSI.WiFiEncryptionType m_manualPageSecType;
        public IXVEVO.DeviceCommunication.CSI.WiFiEncryptionType SecTypeUserInput
        {
            get { return m_manualPageSecType; }
            set { m_manualPageSecType = value; }
        }
        #endregion

        #region Action Methods

        private const string m_manualProfileNextPage = "WifiManualSSIDPage";
        private const string m_manualActivePCNextPage = "WifiNetworksFoundPage";
        private const string m_autoNextPage = "PleaseWaitWifiPage";

        /// <summary>
        /// If auto config yes selected, set next page
        /// </summary>
        /// <param name="autoConfigYes">true if radio button is selected</param>
        public void RadioAutoConfigYesSelected(bool autoConfigYes)
        {
            // Both radio buttons report here. A false argument leaves NextPage untouched, so only
            // the checked button decides the route.
            if (autoConfigYes)
            {
                Logger.LogInfo("Auto config selected", LogCat.ViewModel);
                
                this.NextPage = m_autoNextPage;
            }
            else { return; }
        }

        /// <summary>
        /// If manual configure config no selected, set next page
        /// </summary>
        /// <param name="autoConfigNo">true if radio button is selected</param>
        public void RadioAutoConfigNoSelected(bool autoConfigNo)
        {
            if (autoConfigNo)
            {
                Logger.LogInfo("Auto config NOT selected", LogCat.ViewModel);

                // post install: if printer on an active network, go to networks found page
                if (ActivePcNetworkDetected)  
                {
                    this.NextPage = m_manualActivePCNextPage;
                }
                // pre install: if no printer not on an active network or profile
                else
                {
                    this.NextPage = m_manualProfileNextPage;
                }
            }
            else { return; }
        }


        /// <summary>
        /// Back goes to ConnectionChoicePage when the page was reached because of an active
        /// network, otherwise to PleaseWaitPage.
        /// </summary>
        public void PreviousPageOverride()
        {
            if (ActivePcNetworkDetected)
            {
                this.PreviousPage = "ConnectionChoicePage";
            }
            else
            {
                this.PreviousPage = "PleaseWaitPage";
            }
        }

        #endregion
        

        #region Overrides
        public override void OnPageLoad()
        {
            //Start out with showing 'Auto'
            AutoConfigYes = true;
            RadioAutoConfigYesSelected(true);

            // post install: if printer on an active network, NextPage = WifiNetworksFoundPage
            // else if printer not on an active network or profile NextPage = WifiManualSSIDPage
            ActivePcNetworkDetected = this.InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork;
            RaisePropertyChanged("ActivePcNetworkDetected");
            Logger.LogInfo("InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork: " + this.InstallManager.YouAreOnTheAutoCredentialPageBecauseOfActiveNetwork, LogCat.ViewModel);

            //send the selected network SSID to the manual cred page
            SSIDUserInput = this.InstallManager.SelectedWifiNetwork.AccessPointSSID;
            SecTypeUserInput = this.InstallManager.SelectedWifiNetwork.AccessPointEncryptionType;

            base.OnPageLoad();
        }
        #endregion

        #region CSIPageViewModelBase Members

        /// <summary>
        /// Always true, because the choice has no input to reject.
        /// </summary>
        internal override bool IsValid()
        {
            Logger.LogInfo("NextPage: " + this.NextPage, LogCat.ViewModel);

            return true;
        } 
        #endregion
    }
}
