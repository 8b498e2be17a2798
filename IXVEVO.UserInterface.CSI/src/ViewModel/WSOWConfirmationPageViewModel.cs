/*
 * Asks whether to use wireless setup and records the answer in two places. One is NextPage: Yes
 * goes to PleaseWaitWsowPage, No to DirectConnectPage. The other is the shared
 * CommunicatingWithWiFiManagedNetwork flag, which PleaseWaitWsowPage reads to decide whether to
 * run setup. The page loads with Yes chosen, so the flag is set before any click.
 */
using System;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class WSOWConfirmationPageViewModel : CSIPageViewModelBase
    {
        #region Constructors
        public WSOWConfirmationPageViewModel()
        {
            //set buttons
            HasNextEnabled = true;
            HasBackEnabled = true;
            HasHelpEnabled = true;
            HasCancelEnabled = true;
           
            this.InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "WSOWConfirmationPage";

            this.HelpContent = "WirelessHelp";
        }
        #endregion

        #region Data
        bool m_wsowConfirmationYes;
        public Boolean WSOWConfirmationYes
        {
            get { return m_wsowConfirmationYes; }
            set { m_wsowConfirmationYes = value; }
        }

        private bool m_wsowConfirmationNo;
        public bool WSOWConfirmationNo
        {
            get { return m_wsowConfirmationNo; }
            set { m_wsowConfirmationNo = value; }
        }
        
        #endregion
 
        #region Action Methods
        private const string m_manualNextPage = "DirectConnectPage";
        private const string m_autoNextPage = "PleaseWaitWsowPage";

        public void MoreInfo()
        {
            // Only announces the overlay to the view; no state changes.
            RaisePropertyChanged("WsowMoreInfoOverlay");
        }

        /// <summary>
        /// Does nothing when passed false, so each radio handler acts only for the button being
        /// checked. Both handlers write install report entries about the choice.
        /// </summary>
        public void RadioWSOWConfirmationYesSelected(bool wsowYes)
        {
            if (wsowYes)
            {
                Logger.LogInfo("WSOW selected", LogCat.ViewModel);
                Logger.InstallReportInfo("WSOWOptionPresented=true");
                Logger.InstallReportInfo("WSOWSelected=true");                
                SetConfirmationState(true);
                this.NextPage = m_autoNextPage;

                this.InstallManager.ConnectionState.AddState(ConnectionStatusType.CommunicatingWithWiFiManagedNetwork);
            }
            else { return; }
        }
        /// <summary>
        /// If Mannual Credentials page is selected, set next page
        /// </summary>
        /// <param name="wsowNo">true if radio button is selected</param>
        public void RadioWSOWConfirmationNoSelected(bool wsowNo)
        {
            if (wsowNo)
            {
                Logger.LogInfo("WSOW NOT selected", LogCat.ViewModel);
                Logger.InstallReportInfo("WSOWOptionPresented=true");
                Logger.InstallReportInfo("WSOWSelected=false");
                SetConfirmationState(false);
                this.NextPage = m_manualNextPage;

                // Clearing the flag makes PleaseWaitWsowPage take the prerequisite path instead of
                // running setup.
                this.InstallManager.ConnectionState.RemoveState(ConnectionStatusType.CommunicatingWithWiFiManagedNetwork);
            }
            else { return; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Keeps the two radio properties opposite and notifies both, so exactly one shows as
        /// selected.
        /// </summary>
        private void SetConfirmationState(bool confirm)
        {
            this.WSOWConfirmationYes = confirm;
            this.WSOWConfirmationNo = !confirm;

            RaisePropertyChanged("WSOWConfirmationYes");
            RaisePropertyChanged("WSOWConfirmationNo");
        }

        /// <summary>
        /// Back always returns to ConnectionChoicePage. Selecting Yes runs the full Yes handler, so
        /// the flag and report entries are written on every load.
        /// </summary>
        public override void OnPageLoad()
        {
            this.PreviousPage = "ConnectionChoicePage";

            //Start out with showing 'Yes'
            WSOWConfirmationYes = true;
            RadioWSOWConfirmationYesSelected(true);

            base.OnPageLoad();
        }
        #endregion

        #region CSIPageViewModelBase Members

        internal override bool IsValid()
        {
            Logger.LogInfo("NextPage: " + this.NextPage, LogCat.ViewModel);
            return true;
        }
        #endregion
    }
}
