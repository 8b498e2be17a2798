/*
 * View model for the wireless error page in the connect-the-device phase, with Next, Help and
 * Cancel enabled and Back disabled. On each load it mirrors the install manager's exception flag,
 * raising change notifications for two properties. It then points Next at a fixed direct-connect
 * page, and validation always lets the user proceed.
 */
#region Using Directives
using IXVEVO.CommonTools.CSI;
using System.Windows;
#endregion

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class WsowErrorPageViewModel : CSIPageViewModelBase
    {
        private string m_manualNextPage = "DirectConnectPage";
        #region EventHandlers

        public WsowErrorPageViewModel()
        {
            HasNextEnabled = true;
            HasBackEnabled = false;
            HasHelpEnabled = true;
            HasCancelEnabled = true;
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "WsowErrorPage";
            HelpContent = "WirelessHelp";
        }

        public override void OnPageLoad()
        {
            if (this.InstallManager.WsowExceptionCaught)
            {
                // Only set to true here, never cleared, so once set it stays set for this
                // instance.
                this.WsowExceptionCaught = true;
                this.RaisePropertyChanged("WsowExceptionCaught");
                this.RaisePropertyChanged("WsowErrorPageExceptionCaught");
            }
            // Next goes to the same page whether or not an exception was caught.
            this.NextPage = m_manualNextPage;
            base.OnPageLoad();
        }
        #endregion
        /// <summary>
        /// Always valid; it only logs the chosen next page.
        /// </summary>
        internal override bool IsValid()
        {
            Logger.LogInfo("NextPage: " + this.NextPage, LogCat.GUI);
            return true;
        }
    }
}
