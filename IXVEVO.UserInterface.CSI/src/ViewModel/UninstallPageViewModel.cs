using System;
using System.Threading;
using System.Windows;
using Caliburn.PresentationFramework.Actions;
using Caliburn.PresentationFramework.Filters;
using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// Last page of the uninstall flow. Back and Help stay off, Next acts as Exit, and the reboot
    /// option starts checked.
    /// </summary>
    public class UninstallPageViewModel : CSIPageViewModelBase
    {
        public UninstallPageViewModel()
        {
            HasBackEnabled = false;
            HasCancelEnabled = true;
            HasHelpEnabled = false;
            HasNextEnabled = false;
            NextButtonFunction = ButtonFunctionType.Exit;
            InstallPhase = InstallPhaseType.Uninstall;
            m_pageName = "UninstallPage";
            this.IsRebootNow = true;
        }

        /// <summary>
        /// Display product title to binded view. Manager must have ProductInfo initialized.
        /// </summary>
        public string ProductTitle 
        {
            get
            {
                return InstallManager.ProductInfo.Title;
            }
        }

        private bool isRebootNow; //determines user's selection
        public bool IsRebootNow
        {
            get { return isRebootNow; }
            set { isRebootNow = value; }
        }

        /// <summary>
        /// Starts uninstall through the install manager.
        /// </summary>
        [AsyncAction(BlockInteraction = true)]
        public void UpdateProgress()
        {
            try
            {
                Logger.LogVerbose("Uninstall - UpdateProgress", LogCat.All);
                this.SubscribeToInstMgrUninstallEvents();
                // The returned status is not read. Progress and completion come through the
                // uninstall events subscribed just above, so the subscription must happen before
                // this call.
                ReturnStatusType uninstallStatus = InstallManager.Uninstall(true);

            }
            catch (Exception ex)
            {
                Logger.LogError("U/I UpdateProgress Exception: " + ex.Message, LogCat.All);
                RaisePropertyChanged("ErrorPage");
            }
        }


        public bool CanForcedUninstallRun()
        {
            return ForcedUninstall;
        }

        [AsyncAction(BlockInteraction = true)]
        [Preview("CanForcedUninstallRun")]
        public void RunForcedUninstall()
        {
            this.StartUninstall();
        }
        /// <summary>
        /// StartUninstalling the Install Manager, which will start the whole process and end once the Uninstall Done event is called from the install screen.
        /// </summary>
        [AsyncAction(BlockInteraction = true)]
        public void StartUninstall()
        {
            try
            {
                // Clearing the flag makes CanForcedUninstallRun return false, so
                // RunForcedUninstall cannot start a second run once this one begins.
                ForcedUninstall = false;
                Logger.LogVerbose("StartUninstall", LogCat.All);
                IsUninstalling = true;
                HasCancelEnabled = false;
                RaisePropertyChanged("DisableCancel");
                RaisePropertyChanged("IsUninstalling");
                if (ShowConnectionFlow)
                {
                    RaisePropertyChanged("DisconnectUSBOverlay");
                }
                // Polls every 500 ms until the device reports it is disconnected. If it never
                // disconnects, the uninstall never starts and interaction stays blocked.
                while (IsDeviceStillConnected)
                {
                    Logger.LogVerbose("IsDeviceStillConnected=TRUE.", LogCat.All);
                    Thread.Sleep(500); // Wait for device to be disconnected
                }
                // Called directly, so it runs on this same action after the disconnect wait, not
                // as a separate one.
                UpdateProgress(); // Begin uninstalling
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, LogCat.All);
            }
        }

        //change reboot value based on change in user response checkbox on finish page
        public void ToggleRebootNow(bool isRebootNowChecked)
        {
            if (isRebootNowChecked)
            {
                this.IsRebootNow = true;
                RaisePropertyChanged("IsRebootNow");
               
            }
            else
            {
                this.IsRebootNow = false;
                RaisePropertyChanged("IsRebootNow");
            }
        }

        public void FinishUninstall()
        {
            if (IsRebootNow)
            {
                // Only Success_RebootRequired counts as a started reboot. Any other status falls
                // back to the reboot-later path.
                ReturnStatusType rebootNowStatus = InstallManager.RebootNow(20);

                if (rebootNowStatus == ReturnStatusType.Success_RebootRequired)
                {
                    RaisePropertyChanged("RebootNow");
                }
                else
                {
                    RebootLater();
                }
            }
            RaisePropertyChanged("FinishUninstall");  // If they said yes to reboot but failed to get it going, they will still be availble to exit 
        }

        public void RebootLater()
        {
            RaisePropertyChanged("RebootLater");
        }

        internal override bool IsValid()
        {
            return true;
        }

        [AsyncAction]
        public void OnViewLoaded()
        {
            InstallManager.CreateUIReadyEvent(true, string.Empty);
        }
    }
}
