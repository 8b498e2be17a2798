using System.Windows;
using Caliburn.PresentationFramework.Filters;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// viewmodel for the Completion Page
    /// </summary>
    public class ExitPageViewModel : CSIPageViewModelBase
    {

        /// <summary>
        /// constructor
        /// </summary>
        public ExitPageViewModel()
        {
            // The page name is shown in the load and exit log lines.
            m_pageName = "ExitPage";

            // Exit phase with Next hidden, so the wizard has no page beyond this one.
            InstallPhase = InstallPhaseType.Exit;
            NextButtonFunction = ButtonFunctionType.Hidden;
        }

        #region Events

        #region PAGE LOAD

        /// <summary>
        /// Implements PageLoad Event of abstract base Page Class
        /// </summary>
        public override void OnPageLoad()
        {
            Logger.LogVerbose("Beginning Load Page: " + m_pageName, LogCat.UI, LogVerb.Operation);

            // Post-install runs only on a normal finish, meaning not cancelled, install complete
            // and no reboot pending. Every other case goes straight to NoActionExit.
            if (!IsCancelInstall && InstallManager.IsInstallComplete && !IsRebootNeeded)
            {
                Logger.LogVerbose("We're exiting normally and not cancelling or rebooting", LogCat.UI, LogVerb.Operation);
                // This subscription happens before PostInstall is called so that a completion
                // event raised during that call is still received.
                SubscribeToPostInstallEvents();
                InstallManager.PostInstall(true);
                if (InstallManager.IsPostInstallComplete == false)
                {
                    //wait for the PI completed event to unblock and run another InstallManager.PostInstall() to really get the Post Install stuff done
                    Logger.LogVerbose("PostInstall is not complete so wait for it to finish", LogCat.UI, LogVerb.Operation);
                }
                else
                {
                    Logger.PerfReportTrace("Application Exit", false);
                    //proceed on to the Exit Page...
                    Logger.LogVerbose("We're exiting normally", LogCat.UI, LogVerb.Operation);
                    // Raised here only when post-install already reports complete. While it is
                    // still pending, this branch raises nothing.
                    this.RaisePropertyChanged("NoActionExit");
                }
            }
            else
            {
                Logger.PerfReportTrace("Application Exit", false);
                Logger.LogVerbose("We're exiting normally", LogCat.UI, LogVerb.Operation);
                this.RaisePropertyChanged("NoActionExit");
            }

            // Runs on every load path, including cancel and reboot, so an error upload is still
            // considered.
            LaunchInstallReportUploaderOnError();

            Logger.LogVerbose("Exiting Load Page: " + m_pageName, LogCat.UI, LogVerb.Operation);
            base.OnPageLoad();
        }

        #endregion

        #region Private Methods

        /// <summary> 
        /// Launch the Install Report Uploader Tool
        /// </summary>
        private void LaunchInstallReportUploaderOnError()
        {
            // Determine if Install Report Uploader should be launched
            if (InstallManager.IsUserErrorPresent)
            {
                // The uploader starts only if all of these hold: an error is present, the user
                // chose to upload, the item exists and it is reachable. Otherwise the case is only
                // logged.
                Logger.LogVerbose("Error is present.  Attempting to launch Install Report Uploader.", LogCat.UI, LogVerb.Operation);
                if (InstallManager.UploadInstallReportSelection)
                {
                    var engModule = InstallManager.InstallationInfo.InstallReportUploaderItem;
                    // A missing uploader item is skipped without a log line.
                    if (engModule.IsNotNull())
                    {
                        // Check if the item is reachable 
                        if (engModule.IsReachable)
                        {
                            Logger.LogVerbose("Launching " + engModule.Name, LogCat.UI, LogVerb.Operation);
                            LaunchTheActionItem(engModule);
                        }
                        else
                        {
                            Logger.LogVerbose("Item: " + engModule.Name + " is not reachable. ", LogCat.UI, LogVerb.Operation);
                        }
                    }
                }
                else
                {
                    Logger.LogVerbose("Error is present, but user selected to not upload.  Install Report Uploader will not be launched.", LogCat.UI, LogVerb.Operation);
                }
            }
            else
            {
                Logger.LogVerbose("Error is not present.  Install Report Uploader will not be launched.", LogCat.UI, LogVerb.Operation);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates if PIM should be run
        /// </summary>
        public bool RunPIM
        {
            get { return InstallManager.ProductInfo.SupportsPostInstallManager; }
        }

        #endregion


        /// <summary>
        /// whether or not this page is valid
        /// </summary>
        /// <returns></returns>
        internal override bool IsValid()
        {
            return true;
        }

        #endregion
    }
}
