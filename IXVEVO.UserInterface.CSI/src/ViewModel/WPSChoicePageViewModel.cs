namespace IXVEVO.UserInterface.CSI.ViewModel
{
    using IXVEVO.CommonTools.CSI;

    /// <summary>
    /// Choice between connecting via WPS or via USB setup
    /// </summary>
    public class WPSChoicePageViewModel : CSIPageViewModelBase
    {

        /// <summary>
        /// Target pages for each radio choice, set in the constructor.
        /// </summary>
        string m_USBSOWNextPage;
        string m_WPSNextPage;

        /// <summary>
        /// Constructor
        /// </summary> 
        public WPSChoicePageViewModel()
        {
            HasBackEnabled = true;
            HasCancelEnabled = true;
            HasHelpEnabled = false;
            HasNextEnabled = true;
            NextButtonOpacity = 1.00f;
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "WPSChoicePage";
            HelpContent = "WPSShowMe";

            // NextPage is chosen by whichever radio handler last ran with true.
            USBSOWNextPage = "DirectConnectPage";
            WPSNextPage = "WPSRouterButtonPage";
        }

        /// <summary>
        /// Override of Previous Page Setting
        /// </summary>
        public void PreviousSearchPageOverride()
        {
            // Back from this page goes to ConnectionChoicePage.
            PreviousPage = "ConnectionChoicePage";

        }
        /// <summary>
        /// Radio Selected For USB SOW. Set Global Connection status to USB_SETUP_WARRIOR and update PNP handlers
        /// Parameter  -  True for executing code after selecting radio button, false for ignoring radiobutton selection
        /// </summary> 
        public void RadioUSBSOWSelected(bool usbsowSelected)
        {
            if (usbsowSelected)
            {
                // SetState comes before AddState, the same order as SwitchToUSBSOW on the router
                // page.
                InstallManager.ConnectionState.SetState(ConnectionStatusType.UsbSetupWarrior);
                
                NextPage = USBSOWNextPage;

                InstallManager.ConnectionState.AddState(ConnectionStatusType.WpsManuallyGeneratedIP);
                   // When User selects USB SOW, they may also need to add IP address.
            }
        }

        /// <summary>
        /// Radio Selected For WPS. Set Global Connection status to WirelessProtectedSetup and update PNP handlers
        /// Parameter  -  True for executing code after selecting radio button, false for ignoring radiobutton selection
        /// </summary> 
        public void RadioWPSSelected(bool wpsSelected)
        {
            if (wpsSelected)
            {
                InstallManager.ConnectionState.SetState(ConnectionStatusType.WirelessProtectedSetup);
                NextPage = WPSNextPage;


                // OnPageLoad selects USB first, which adds this flag, so picking WPS must remove
                // it again.
                InstallManager.ConnectionState.RemoveState(ConnectionStatusType.WpsManuallyGeneratedIP);
                    // When User selects WPS flow, no manually generated IP is needed. Automatically connects to WPS.
            }
        }

        public string USBSOWNextPage
        {
            get { return m_USBSOWNextPage; }
            set { m_USBSOWNextPage = value; }
        }

        public string WPSNextPage
        {
            get { return m_WPSNextPage; }
            set { m_WPSNextPage = value; }
        }

        /// <summary>
        /// Validates the data on this page, and advances if valid
        /// Parameter  -  None
        /// </summary> 
        internal override bool IsValid()
        {
            // just return true. A radio button is always selected, as the USB choice is set as default on page load
            return true;
        }


        /// <summary>
        /// Page load code. Enable PnP connection events, so that app can detect USB
        /// plug in while on this page.
        /// </summary>
        public override void OnPageLoad()
        {
            // Default to USB selected
            RadioUSBSOWSelected(true);

            // Listeners are added on every load. OnPageExit removes them unless plug and play is
            // still in progress.
            Logger.LogVerbose("Start to Listen for PnP Events.", LogCat.Install);
            SubscribeToPnPConnectEvents();
            SubscribeToPnPDisconnectEvents();


            // The base load runs last, after the USB default and the listeners are in place.
            base.OnPageLoad();
        }

        //In case we return to this page from another page, use OnPageExit instead of OnPageUnLoad
        public override void OnPageExit()
        {
            // Listeners are kept only while plug and play has started and not finished, so a
            // device event in that window is still handled.
            if (InstallManager.IsPnPStarted &&
                !InstallManager.IsPnPComplete)
            {
                // We've started PnP, but not completed.  Don't turn off the PnP Listeners
                Logger.LogVerbose("Plug and Play has started, but has not completed.  Continue to Listen for PnP Events.", LogCat.Install);
            }
            else
            {
                // We've never started PnP, or we've completed it
                // Either way, we no longer need to listen for PnP events
                if (!InstallManager.IsPnPStarted)
                {
                    // We've never started PnP.  Stop Listening
                    Logger.LogVerbose("Plug and Play never started.  Stop Listening for PnP Events.", LogCat.Install);
                }

                if (InstallManager.IsPnPComplete)
                {
                    // We've completed PnP.  Stop Listening
                    Logger.LogVerbose("Plug and Play has completed.  Stop Listening for PnP Events.", LogCat.Install);
                }

                // Unsubscribes in the reverse order of OnPageLoad's subscriptions.
                UnSubscribeToPnPDisconnectEvents();
                UnSubscribeToPnPConnectEvents();
            }

            base.OnPageExit();
        }
    }
}
