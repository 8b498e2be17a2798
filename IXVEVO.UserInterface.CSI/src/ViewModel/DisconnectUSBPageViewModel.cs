using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// DisconnectUSBPage: the printer was found on the network, so the user unplugs its USB
    /// cable; the disconnect (or Next) moves on to the install.
    /// </summary>
    public class DisconnectUSBPageViewModel : CSIPageViewModelBase
    {
        public DisconnectUSBPageViewModel()
        {
            m_pageName = "DisconnectUSBPage";
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            NextPage = "PleaseWaitPage";
            HasNextEnabled = true;
            HasCancelEnabled = true;
        }

        public override void OnPageLoad()
        {
            InstallManager.ConnectionState.AddState(ConnectionStatusType.ExpectedStatePnPDeviceDisconnectInProgress);
            SubscribeToPnPDisconnectEvents();
            base.OnPageLoad();
        }

        public override void OnPageExit()
        {
            UnSubscribeToPnPDisconnectEvents();
            base.OnPageExit();
        }

        internal override bool IsValid()
        {
            return true;
        }
    }
}
