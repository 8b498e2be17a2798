/*
 * Page model for a page in the Install phase where the user can only go forward or cancel. Back
 * and Help are off, and validation always passes.
 */
namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class DeviceNotWirelessPageViewModel : CSIPageViewModelBase
    {
        #region Constructor
        public DeviceNotWirelessPageViewModel()
        {
            //set buttons
            HasNextEnabled = true;
            HasBackEnabled = false;
            HasHelpEnabled = false;
            HasCancelEnabled = true;

            this.InstallPhase = InstallPhaseType.Install;
            m_pageName = "DeviceNotWirelessPage";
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
