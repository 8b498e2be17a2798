using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Caliburn.PresentationFramework.Filters;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// viewmodel for the Completion Page
    /// </summary>
    public class InstallCompletePageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        public InstallCompletePageViewModel()
            : base()
        {
            HasNextEnabled = true;
            NextButtonText = "_Finish";
            // Next becomes Finish and Back is hidden, so there is no return from this page.
            NextButtonFunction = ButtonFunctionType.Finish;
            BackButtonFunction = ButtonFunctionType.Hidden;
            InstallPhase = InstallPhaseType.Complete;
            m_pageName = "InstallCompletePage";
        }


        // Lists for post install
        private List<CustomerVisibleFeature> postInstallFeaturesAvailable;
        /// <summary>
        /// Gets to/sets from private variable
        /// </summary>
        public List<CustomerVisibleFeature> PostInstallFeaturesAvailable
        {
            get { return postInstallFeaturesAvailable; }
            private set { postInstallFeaturesAvailable = value; }
        }

        /// <summary>
        /// Both lists are null until the first page load builds them.
        /// </summary>
        private List<CustomerVisibleFeature> postInstallFeaturesSelected;
        /// <summary>
        /// Gets to/sets from private variable
        /// </summary>
        public List<CustomerVisibleFeature> PostInstallFeaturesSelected
        {
            get { return postInstallFeaturesSelected; }
            private set { postInstallFeaturesSelected = value; }
        }

        /// <summary>
        /// Gets the visibility of the post install options
        /// </summary>
        public Visibility PostInstallOptionsVisibility
        {
            get
            {
                // Hidden when the skip-USB-connect option is selected or no features are
                // available. A null list, before load, counts as visible.
                if (IsSkipConnectUSBSelected)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    if (PostInstallFeaturesAvailable.IsNotNull())
                    {
                        if (PostInstallFeaturesAvailable.Count.Equals(0))
                        {
                            return Visibility.Hidden;
                        }
                    }
                }
                return Visibility.Visible;
            }
        }




        /// <summary>
        /// Gets the visibility of the finish screen comment
        /// </summary>
        public Visibility FinishScreenCommentStringVisibility
        {
            get
            {
                // Same rules as the options, and also hidden when the post-install manager is
                // supported.
                if (IsSkipConnectUSBSelected)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    if (PostInstallFeaturesAvailable.IsNotNull())
                    {
                        if (PostInstallFeaturesAvailable.Count.Equals(0))
                        {
                            return Visibility.Hidden;
                        }
                    }
                    if (RunPIM)
                    {
                        return Visibility.Hidden;
                    }
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Gets the finish screen comment of the product
        /// </summary>
        public string FinishScreenCommentString
        {
            get
            {
                 return InstallManager.ProductInfo.FinishScreenCommentString;
            }
        }


        /// <summary>
        /// Indicates if PIM should be run
        /// </summary>
        public bool RunPIM
        {
            get { return InstallManager.ProductInfo.SupportsPostInstallManager; }
        }


        /// <summary>
        /// whether or not this page is valid
        /// </summary>
        /// <returns></returns>
        internal override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Gets the visibility of the wireless credentials
        /// </summary>
        public Visibility WirelessCredentialsVisibility
        {
            get { return IsWirelessInstall() ? Visibility.Visible : Visibility.Hidden; }
        }

        #region Events

        /// <summary>
        /// triggered when the page is loaded
        /// </summary>
        public override void OnPageLoad()
        {
            base.OnPageLoad();
            // The lists are rebuilt from the install manager on every load. The selection goes
            // back to it on page exit, so choices carry over when the page is revisited.
            GatherInstallManagerData();
            // The install is complete: the usage-study scheduler learns the user's choice. It
            // runs on a pool thread, as it waits for the scheduler to exit.
            ThreadPool.QueueUserWorkItem(o => TempLaunchPonyExpress());
        }

        /// <summary>
        /// Called when the page is exited
        /// </summary>
        public override void OnPageExit()
        {
            Logger.LogVerbose("Beginning Exit Page: " + m_pageName, LogCat.UI, LogVerb.Operation);
            this.RaisePropertyChanged("DisableNext");
            // The page's selection is handed back to the install manager here.
            InstallManager.PostInstallFeaturesSelected = PostInstallFeaturesSelected;
            Logger.LogVerbose("Exiting Page: " + m_pageName, LogCat.UI, LogVerb.Operation);
            base.OnPageExit();
        }

        /// <summary>
        /// Launch PonyExpress if its available and selected
        /// </summary>
        public void TempLaunchPonyExpress()
        {
            try
            {
                // The helper is started whether or not the user opted in. The argument tells it
                // which, together with the quoted model series name. For example: /installoptin no
                // /prod "Series X".
                if (InstallManager.PonyExpressAvailable )
                {
                    Logger.LogVerbose("InstallManager.PonyExpressAvailable = " + InstallManager.PonyExpressAvailable, LogCat.Undefined, LogVerb.Operation);
                    Logger.LogVerbose("Prerequisite package was selected; PonyExpress will be installed ", LogCat.Undefined, LogVerb.Operation);
                    bool launchPonyExpress = InstallManager.PonyExpressSelection; ;
                    string  PonyArgs = string.Empty;
                    Logger.LogVerbose("InstallManager.PonyExpressSelection = " + launchPonyExpress , LogCat.UI, LogVerb.Operation);
                    Logger.LogVerbose("Attempting to launch PonyExpress...", LogCat.UI, LogVerb.Operation);
                    if (launchPonyExpress)
                    {
                        PonyArgs = "/installoptin yes /prod \"" + InstallManager.ProductInfo.ModelSeriesName + "\"";
                        Logger.LogVerbose("PonyExpress was opted-IN.", LogCat.UI, LogVerb.Operation);
                    }
                    else
                    {
                        PonyArgs = "/installoptin no /prod \"" + InstallManager.ProductInfo.ModelSeriesName + "\"";
                        Logger.LogVerbose("PonyExpress was opted-OUT.", LogCat.UI, LogVerb.Operation);
                    }

                    string ponyLauncherPath32b = "C:\\Program Files\\IXVEVO\\HPLJUT\\HPLJUTSCH.exe"; 
                    string ponyLauncherPath64b = "C:\\Program Files (x86)\\IXVEVO\\HPLJUT\\HPLJUTSCH.exe";

                    ProcessStartInfo info = new ProcessStartInfo();
                    info.Arguments = PonyArgs;
                    info.WindowStyle = ProcessWindowStyle.Normal;
                    info.CreateNoWindow = false;

                    // Look for ponyexpress exe
                    if (System.IO.File.Exists(ponyLauncherPath64b) == true)
                    {
                        info.FileName = ponyLauncherPath64b;
                    }
                    else
                    {
                        info.FileName = ponyLauncherPath32b;
                    }

                    if (System.IO.File.Exists(info.FileName) == true)
                    {
                        using (Process p = Process.Start(info))
                        {
                            // Blocks the calling thread until the helper exits. The exit code is
                            // only logged.
                            p.WaitForExit();
                            int exitCode = p.ExitCode;
                            Logger.LogVerbose("PonyExpress process exited with code: " + exitCode, LogCat.InstallManager, LogVerb.Operation);
                        }
                    }
                    else
                    {
                        Logger.LogVerbose("PonyExpress component not found, cannot install: ", LogCat.Undefined, LogVerb.Operation);
                    }
                }
                else
                {
                    Logger.LogVerbose("InstallManager.PonyExpressAvailable = " + InstallManager.PonyExpressAvailable, LogCat.Undefined, LogVerb.Operation);
                    Logger.LogVerbose("Prerequisite package was de-selected; PonyExpress will not be installed ", LogCat.Undefined, LogVerb.Operation);
                }

            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed so the wizard carries on.
                Logger.LogVerbose("Something went wrong while trying to execute PonyExpress: " + e.Message, LogCat.Undefined, LogVerb.Operation);
            }


        }
        #endregion


        /// <summary>
        /// This function is designed to deal with the "Update Prerequisite and Software" option checkbox.
        /// Depending on whether the user checks or unchecks the checkbox an operation will be added/removed 
        /// from the operation execute list.
        /// </summary>
        /// <param name="eventArgs">Event args that are used to get at various properties of the sender</param>
        [Command]
        public void CheckBoxClicked(RoutedEventArgs eventArgs)
        {
            // Assumes the source is a CheckBox whose Tag holds the feature Name. A null IsChecked
            // throws at .Value.
            CheckBox checkBox = (CheckBox)eventArgs.Source;
            bool isChecked = checkBox.IsChecked.Value;
            string name = (string)checkBox.Tag;

            if (isChecked)
            {
                AddOperationToExecuteList(name);
            }
            else
            {
                RemoveOperationToExecuteList(name);
            }
        }

        #region Private

        /// <summary>
        /// Detects if the installation is wireless or not
        /// </summary>
        /// <returns>Boolean</returns>
        public bool IsWirelessInstall()
        {
            bool ret = false;
            // Only a Wireless connection counts.
            if (InstallManager.ConnectionSelection.Equals(DeviceConnectionType.Wireless))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Gets all of the data that we need from the install manager.
        /// </summary>
        private void GatherInstallManagerData()
        {
            // Fresh lists are made each time. With skip-USB-connect selected they stay empty,
            // which hides the options.
            this.PostInstallFeaturesAvailable = new List<CustomerVisibleFeature>();
            this.PostInstallFeaturesSelected = new List<CustomerVisibleFeature>();
           
           if (IsSkipConnectUSBSelected == false)
           {

               this.PostInstallFeaturesAvailable.InsertRange(0, InstallManager.PostInstallFeaturesAvailable);
               this.PostInstallFeaturesSelected.InsertRange(0, InstallManager.PostInstallFeaturesSelected);

           }
           Logger.LogVerbose("Is WirelessReConfig: " + InstallManager.IsWirelessReConfig, LogCat.UI, LogVerb.Operation);

            // If we are in a Wireless ReConfig, remove unwanted options for a Wireless ReConfig
            if (InstallManager.IsWirelessReConfig == true)
            {
                // In a reconfiguration, only features flagged visible on reconfig are kept, and
                // they are kept as clones so the install manager's lists stay untouched. A
                // selected feature is kept only if its available feature survived, matched by
                // Name.
                List<CustomerVisibleFeature> PostInstallFeaturesAvailableDeepCopy = new List<CustomerVisibleFeature>();
                List<CustomerVisibleFeature> PostInstallFeaturesSelectedDeepCopy = new List<CustomerVisibleFeature>();
                // Iterate through the post install features available
                foreach (CustomerVisibleFeature customerVisibleFeature in PostInstallFeaturesAvailable)
                {
                    if (customerVisibleFeature.IsVisibleOnReconfig)
                    {
                        // Deep copy the feature, since we don't actually want to delete features from our PIAvail Install Manager list
                        CustomerVisibleFeature customerVisibleFeatureCopy = customerVisibleFeature.Clone();
                        PostInstallFeaturesAvailableDeepCopy.Add(customerVisibleFeatureCopy);

                        // Iterate through the post install features selected
                        foreach (CustomerVisibleFeature customerVisibleFeatureSelected in PostInstallFeaturesSelected)
                        {
                            if (customerVisibleFeatureCopy.Name == customerVisibleFeatureSelected.Name)
                            {
                                // Deep copy the Selected features, so that we don't call SlectedFunctions.Add on InstallManger's PIRSelect
                                CustomerVisibleFeature customerVisibleFeatureSelectedCopy = customerVisibleFeatureSelected.Clone();
                                PostInstallFeaturesSelectedDeepCopy.Add(customerVisibleFeatureSelectedCopy);

                            }
                        }
                    }
                }
                PostInstallFeaturesAvailable = PostInstallFeaturesAvailableDeepCopy;
                PostInstallFeaturesSelected = PostInstallFeaturesSelectedDeepCopy;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the feature to the list of selected post install features.
        /// </summary>
        /// <param name="name">The name of the feature that is to be added.</param>
        private void AddOperationToExecuteList(string name)
        {
            foreach (CustomerVisibleFeature customerVisibleFeature in PostInstallFeaturesAvailable)
            {
                // Names are matched exactly and case-sensitively. Only the first match is handled.
                if (customerVisibleFeature.Name.Equals(name))
                {
                    customerVisibleFeature.IsSelected = true;
                    // This check prevents duplicates, so a name already selected is not added
                    // twice.
                    bool bFoundInSelectedList = false;
                    // Go through and make sure this feature isn't already in the list of selected features.  If it is, set the flag indicating it was found in the list.
                    foreach (CustomerVisibleFeature customerVisibleFeatureSelected in PostInstallFeaturesSelected)
                    {
                        if (customerVisibleFeatureSelected.Name.Equals(name))
                        {
                            bFoundInSelectedList = true;
                            break;
                        }
                    }

                    // If we didn't find it in the list, then add it!
                    if (!bFoundInSelectedList)
                    {
                        // create a deep copy of customerVisibleFeature object so that caliburn doesn't try to update Installmanager.PIRSelect
                        // when we update the list of PIR to execute.  This will prevent calling IM.DeviceIndependentFunctionsList.Add 
                        // from here.
                        CustomerVisibleFeature customerVisibleFeatureCopy = customerVisibleFeature.Clone();
                        PostInstallFeaturesSelected.Add(customerVisibleFeatureCopy);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Removes the feature from the list of selected post install features.
        /// </summary>
        /// <param name="name">The name of the feature that is to be removed.</param>
        private void RemoveOperationToExecuteList(string name)
        {
            foreach (CustomerVisibleFeature customerVisibleFeature in PostInstallFeaturesAvailable)
            {
                if (customerVisibleFeature.Name.Equals(name))
                {
                    // The flag is cleared on the available feature even if it was never in the
                    // selected list.
                    customerVisibleFeature.IsSelected = false;
                    break;
                }
            }

            foreach (CustomerVisibleFeature customerVisibleFeatureSelected in PostInstallFeaturesSelected)
            {
                if (customerVisibleFeatureSelected.Name.Equals(name))
                {
                    // Removing inside the foreach works only because break follows at once.
                    // Continuing the loop would throw on the changed list.
                    PostInstallFeaturesSelected.Remove(customerVisibleFeatureSelected);
                    break;
                }
            }
        }
        #endregion
        
    }

}
