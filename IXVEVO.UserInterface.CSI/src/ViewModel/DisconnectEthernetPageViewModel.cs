/*
 * Wizard page in the install phase that takes no input of its own: Next, Back and Cancel are on,
 * Help is off, and IsValid always lets navigation proceed.
 */
namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class DisconnectEthernetPageViewModel : CSIPageViewModelBase
    {
        #region Constructor
        public DisconnectEthernetPageViewModel()
        {
            //set buttons
            HasNextEnabled = true;
            HasBackEnabled = true;
            // Help is the only button turned off here, and unlike the wireless pages this one sets
            // no HelpContent.
            HasHelpEnabled = false;
            HasCancelEnabled = true;

            this.InstallPhase = InstallPhaseType.Install;
            m_pageName = "DisconnectEthernetPage";
        }

        /// <summary>
        /// Back always leads to ConnectionChoicePage, whichever page came before this one.
        /// </summary>
        public void PreviousPageOverride()
        {
            this.PreviousPage = "ConnectionChoicePage";
        } 
        #endregion

        #region CSIPageViewModelBase Members

        internal override bool IsValid()
        {
            return true;
        }
      
        #endregion
    }
}
