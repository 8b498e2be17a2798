/*
 * Backs the relaunch page, where the user picks one of four actions by radio button before
 * continuing. Each radio handler ignores the deselect call, records in m_reconfigWirelessSelected
 * whether wireless reconfiguration is the choice, and raises EnableNext plus the chosen option.
 * IsValid uses that flag to decide whether the credential-gathering confirmation is required.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using IXVEVO.CommonTools.CSI;
using System.Windows.Automation;
using Caliburn.PresentationFramework.Actions;
using CommonServiceLocator;
using System.Linq.Expressions;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class ReLaunchPageViewModel : CSIPageViewModelBase
    {
        #region Private Data Members
        /// <summary>
        /// True only while reconfigure-wireless is the latest selection; the other three handlers
        /// reset it.
        /// </summary>
        private bool m_reconfigWirelessSelected;
        #endregion

        #region Constructor(s)/Destructor

        public ReLaunchPageViewModel()
        {
            m_pageName = "ReLaunchPage";
            HasNextEnabled = false;
            HasCancelEnabled = true;
            InstallPhase = InstallPhaseType.ReLaunch;
            // Kept false until the view has loaded; OnViewLoaded switches it on before creating
            // the UI-ready event.
            AllowMoveToNavigationPage = false;
        }

        #endregion

        #region Actions
        [AsyncAction]
        public void OnViewLoaded()
		{
            Logger.LogVerbose("ReLaunchPageViewModel OnViewLoaded ENTER", LogCat.InstallManager, LogVerb.Lvl5);
            // raise event to let the CSI that the UI is ready
            AllowMoveToNavigationPage = true;
            this.InstallManager.CreateUIReadyEvent(true, "");
            Logger.LogVerbose("ReLaunchPageViewModel OnViewLoaded EXIT", LogCat.InstallManager, LogVerb.Lvl5);
        }

        /// <summary>
        /// Only the selecting call, with true, acts; a false argument, as when another radio button
        /// takes over, changes nothing. The other three handlers follow the same rule.
        /// </summary>
        public void RadioUninstallSelected(bool uninstallSelected)
        {

            if (uninstallSelected)
            {
                m_reconfigWirelessSelected = false;
                RaisePropertyChanged("EnableNext");
                RaisePropertyChanged("ReLaunchUninstall");              
            }

        }

        public void RadioConnectAnotherSelected(bool connectAnotherSelected)
        {

            if (connectAnotherSelected)
            {
                m_reconfigWirelessSelected = false;
                RaisePropertyChanged("EnableNext");
                RaisePropertyChanged("ReLaunchConnectAnother");              
            }

        }

        public void RadioReConfigWireless(bool reconfigWireless)
        {

            if (reconfigWireless)
            {
                m_reconfigWirelessSelected = true;
                RaisePropertyChanged("EnableNext");
                RaisePropertyChanged("ReLaunchReConfigWireless");                
            }

        }

        public void RadioBonusPackSelected(bool bonusPackSelected)
        {

            if (bonusPackSelected)
            {
                m_reconfigWirelessSelected = false;
                RaisePropertyChanged("EnableNext");
                RaisePropertyChanged("ReLaunchBonusPack");
            }

        }

        #endregion
        # region Unit Test Support and Validation
        /// <summary>
        /// Example: reconfigure chosen but not confirmed returns false and raises
        /// ShowAllowWirelessCredentialGathering, while confirmed returns true. Any other choice
        /// returns true and resets both confirmation and permission, so switching back to
        /// reconfigure later asks again.
        /// </summary>
        override internal bool IsValid()
        {

            //Do NOT allow the user to continue without clicking on the yes button and acknowledging that any changes they make will
            //be lost. Allow only if all criteria are configured
            if (m_reconfigWirelessSelected)
            {
                if (!this.InstallManager.AllowWirelessCredentialGatheringUserConfirmed)
                {
                    //The "You must agree to these terms before continuing" message will be displayed on the page
                    RaisePropertyChanged("ShowAllowWirelessCredentialGathering");
                    return false;
                }

            }
            else
            {
                this.InstallManager.AllowWirelessCredentialGatheringUserConfirmed = false;
                this.InstallManager.AllowWirelessCredentialGathering = false;
            }


            return true;
        }
        #endregion

    }
}
