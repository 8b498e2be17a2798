/*
 * Runs the wireless setup step behind a progress display. UpdateProgress picks one of two paths
 * from the shared connection state. If CommunicatingWithWiFiManagedNetwork is clear, it checks
 * prerequisites and moves on to WSOWConfirmationPage or DirectConnectPage. If the flag is set, it
 * clears it, runs wireless setup, then searches for the configured printer to choose
 * PleaseWaitPage or WsowErrorPage. DoingWsow, WsowSearching and ShowGreenCheckMark tell the view
 * which stage to show. OnPageLoad throws when there is no install manager.
 */
namespace IXVEVO.UserInterface.CSI.ViewModel
{
    using IXVEVO.DeviceCommunication.CSI;
    using System.Threading;
    using IXVEVO.CommonTools.CSI;

    public class PleaseWaitWsowPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// Used both as the printer search retry count and as a progress step of 10 percentage
        /// points.
        /// </summary>
        private const int m_searchForMatchingDeviceNumberOfRetries = 10;
        private IConnectionState m_connectionState = null;

        private bool m_doingWsow;
        private bool m_wsowSearching;
        private bool m_showGreenCheckMark;

        #region Constructor
        public PleaseWaitWsowPageViewModel()
        {
            //set buttons
            HasNextEnabled = false;
            HasBackEnabled = false;
            HasHelpEnabled = false;
            HasCancelEnabled = false;

            this.InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "PleaseWaitWsowPage";
        }
        #endregion

        #region Properties

        public IConnectionState ConnectionState
        {
            get { return m_connectionState; }
            set { m_connectionState = value; }
        }

        public bool DoingWsow
        {
            get { return m_doingWsow; }
            set { m_doingWsow = value; }
        }

        public bool WsowSearching
        {
            get { return m_wsowSearching; }
            set { m_wsowSearching = value; }
        }

        public bool ShowGreenCheckMark
        {
            get { return this.m_showGreenCheckMark; }
            set { m_showGreenCheckMark = value; }
        }

        #endregion

        #region Overrides
        
        public override void OnPageLoad()
        {
            Logger.PerfReportTrace("Enter PleaseWaitWsowPage", false);
            
            if (this.InstallManager != null)
            {
                this.ConnectionState = this.InstallManager.ConnectionState;
            }
            else
            {
                throw new System.ApplicationException("PleaseWaitWsowPage: Install Manager not initialized");
            }
            base.OnPageLoad();
        }

        public override void OnPageExit()
        {
            Logger.PerfReportTrace("Exit PleaseWaitWsowPage", true);
            base.OnPageExit();
        }

        /// <summary>
        /// Runs the wireless setup or its prerequisite check and moves the progress bar along.
        /// </summary>
        [Caliburn.PresentationFramework.Actions.AsyncAction(BlockInteraction = true)]
        public void UpdateProgress()
        {
            // Hides any check mark left from an earlier pass before work starts.
            ShowGreenCheckMark = false;
            RaisePropertyChanged("ShowGreenCheckMark");

            SetCurrentPercentage(2);

            // The confirmation page sets this flag when the user picks wireless setup and clears
            // it otherwise. Flag clear means the first pass, which checks prerequisites; flag set
            // means the setup run.
            if (!this.InstallManager.ConnectionState.CheckState(ConnectionStatusType.CommunicatingWithWiFiManagedNetwork))
            {
                DoingWsow = false;
                RaisePropertyChanged("DoingWsow");
                WsowSearching = false;
                RaisePropertyChanged("WsowSearching");

                // Progress trace: 2 plus 10 gives 12. The check then adds 3 (15), then 10 when
                // only the fallback applies (25). If gathering is allowed and no smart install
                // device is attached, it adds 10 and then 10 again (35).
                IncrementCurrentPercentage(m_searchForMatchingDeviceNumberOfRetries);


                DoWSOWPreqCheck();
            }
            else
            {
                // Cleared before setup, so a later visit takes the prerequisite path unless the
                // flag is set again.
                this.InstallManager.ConnectionState.RemoveState(ConnectionStatusType.CommunicatingWithWiFiManagedNetwork);
                DoWsow();
                // Runs after DoWsow returns on every outcome, including its caught-exception path.
                this.InstallManager.StopListeningForWsowEvents();
                this.UnSubscribeToInstMgrWsowEvents();
            }

            RaisePropertyChanged("PleaseWaitWsowExpired");
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Starts listening for WSOW events before the setup call so those events reach this page.
        /// An exception sets WsowExceptionCaught and goes to the error page. Success requires
        /// device network attributes and a matching printer found within the retry count. Every
        /// other outcome falls through to WsowErrorPage.
        /// </summary>
        private void DoWsow()
        {
            bool didWSOW = false;
            DoingWsow = true;
            WsowSearching = false;
            RaisePropertyChanged("DoingWsow");
            RaisePropertyChanged("WsowSearching");
           
             
                
            try
            {
                this.InstallManager.ListenForWsowEvents();
                SubscribeToInstMgrWsowEvents();
                didWSOW = this.InstallManager.DoWirelessSetupOfWireless();
            }
            catch (System.Exception wsowEx)
            {
                Logger.LogError("Ex", LogCat.ViewModel);
                Logger.LogError(wsowEx, LogCat.ViewModel);
                this.InstallManager.WsowExceptionCaught = true;
                this.NextPage = "WsowErrorPage";
                return;
            }

            if (didWSOW)
            {
                // Once auto credential gathering has finished, 
                // WSOW will set the InstallManager's WsowDeviceNetworkAttributes to
                // the connection attributes of the device in preparation to connect to the network.
                // Attempt to discover the network printer

                if (null != this.InstallManager.WsowDeviceNetworkAttributes)
                {
                    DoingWsow = false;
                    RaisePropertyChanged("DoingWsow");
                    WsowSearching = true;
                    RaisePropertyChanged("WsowSearching");

                    // Progress restarts from zero for the search stage.
                    SetCurrentPercentage(0);

                    Installer_NetworkPrinter foundNetworkPrinter = this.InstallManager.SearchForMatchingDevice(m_searchForMatchingDeviceNumberOfRetries, 
                                                this.InstallManager.WsowDeviceNetworkAttributes,
                                                this.InstallManager.NetworkModelFilter);
                    if (null != foundNetworkPrinter)
                    {
                        // The found printer becomes the device to install, and the state is set as
                        // if a wired or USB device was found.
                        this.InstallManager.NetworkDeviceToInstall = foundNetworkPrinter;
                        this.InstallManager.ConnectionState.SetState(ConnectionStatusType.WiredOrUSBFoundDevice);
                        this.NextPage = "PleaseWaitPage";

                        Logger.InstallReportInfo("WSOWSuccessful=true");

                        this.ShowGreenCheckMarkFor2Seconds();
                        return;
                    }
                }
            }
            this.NextPage = "WsowErrorPage";
        }

        /// <summary>
        /// Shows 100% with the check mark, then blocks the current thread for two seconds so it
        /// stays visible before moving on.
        /// </summary>
        private void ShowGreenCheckMarkFor2Seconds()
        {
            this.ShowGreenCheckMark = true;
            RaisePropertyChanged("ShowGreenCheckMark");

            SetCurrentPercentage(100);

            WsowSearching = false;
            RaisePropertyChanged("WsowSearching");
            Thread.Sleep(2000);
        }

        /// <summary>
        /// Check prereqs needed for the wireless setup.  Mostly simple checks.  
        /// </summary>
        private void DoWSOWPreqCheck()
        {
            // Stays false when credential gathering is not allowed; the combined test below then
            // fails on its first condition anyway.
            bool isSmartInstallDeviceConnected = false;

            try
            {
                IncrementCurrentPercentage(3);

                bool allowWirelessCredentialGathering = this.InstallManager.AllowWirelessCredentialGathering;

                if (allowWirelessCredentialGathering)
                {
                    // The switch smart install device was disconnected if the installer plugged in a 
                    // new switch and noticed it was misconfigured, etc.
                    isSmartInstallDeviceConnected = this.InstallManager.IsSmartInstallDeviceConnected(true);
                }

                // Confirmation is offered only when gathering is allowed, no smart install device
                // is attached and prerequisites are met. Every other case, and any exception, goes
                // to DirectConnectPage.
                if (allowWirelessCredentialGathering && !isSmartInstallDeviceConnected)
                {
                    IncrementCurrentPercentage(m_searchForMatchingDeviceNumberOfRetries);

                    bool wsowPrerequsitesmet = this.InstallManager.WsowPrerequisitesMet();

                    if (wsowPrerequsitesmet)
                    {
                        IncrementCurrentPercentage(m_searchForMatchingDeviceNumberOfRetries);

                        //Check we can go to WSOW ask user if they want to do it
                        this.NextPage = "WSOWConfirmationPage";
                        return;
                    }
                }

                // The default case. We went directly to the direct connect page
                this.NextPage = "DirectConnectPage";
                this.IncrementCurrentPercentage(m_searchForMatchingDeviceNumberOfRetries);
            }
            catch (System.Exception ex)
            {
                IncrementCurrentPercentage(3);
                Logger.LogError("Exception doing WSOW stuff, " + ex.Message , LogCat.Wsow);
                Logger.LogError(ex, LogCat.Wsow);

                this.NextPage = "DirectConnectPage";
            }
        }

        #endregion

        internal override bool IsValid()
        {
            return true;
        }       
    }
}
