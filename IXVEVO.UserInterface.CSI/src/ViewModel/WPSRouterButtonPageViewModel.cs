/*
 * Backs the page where the user presses the router's WPS button: Back, Cancel and Next are
 * enabled, Back is pointed at the WPS choice page on load, and SwitchToUSBSOW moves the shared
 * connection state to USB setup.
 */
namespace IXVEVO.UserInterface.CSI.ViewModel
{
    using IXVEVO.CommonTools.CSI;
    using IXVEVO.InstallManager.CSI;


    /// <summary>
    /// Allows use to use the WPS button on the Router
    /// </summary>
    public class WPSRouterButtonPageViewModel : CSIPageViewModelBase
    {

        /// <summary>
        /// Constructor
        /// </summary> 
        public WPSRouterButtonPageViewModel()
        {
            HasBackEnabled = true;
            HasCancelEnabled = true;
            HasHelpEnabled = false;
            HasNextEnabled = true;
            NextButtonOpacity = 1.00f;
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "WPSRouterButtonPage";
        }

        public void SwitchToUSBSOW()
        {
            // Same calls in the same order as RadioUSBSOWSelected on the choice page; the added
            // flag marks that an IP address may need entering by hand.
            InstallManager.ConnectionState.SetState(ConnectionStatusType.UsbSetupWarrior);
            InstallManager.ConnectionState.AddState(ConnectionStatusType.WpsManuallyGeneratedIP);
        }

        /// <summary>
        /// Override for setting the Back Page
        /// </summary> 
        public override void OnPageLoad()
        {
            base.OnPageLoad();
            // Set after the base call so this value is the one in place once loading ends.
            PreviousPage = "WPSChoicePage";
        }

        internal override bool IsValid()
        {
            return true;
        }
    }
}
