/*
 * Backs the page that lists installable features and lets the user change which ones are
 * installed. OnPageLoad calls GatherInstallManagerData, which marks every available feature
 * selected and fills m_InstallFeaturesAvailable with all features and m_InstallFeaturesSelected
 * with the same set. Checkbox clicks flip IsSelected on the matching feature and add it to or
 * remove it from the selected list. OnPageExit writes one of the two lists back to the install
 * manager, depending on whether the options panel is open. ValidatePonyExpress then derives the
 * PonyExpress flags from that result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using IXVEVO.CommonTools.CSI;
using System.Windows.Automation;
using Caliburn.PresentationFramework.Actions;
using CommonServiceLocator;
using System.Linq.Expressions;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class SoftwareToInstallPageViewModel : CSIPageViewModelBase
    {
        #region Constructor(s)/Destructor

        public SoftwareToInstallPageViewModel()
        {

            HasNextEnabled = true;
            InstallPhase = InstallPhaseType.NotInstalling;
            m_pageName = "SoftwareToInstallPage";
            // Starts with the options panel closed; OnPageLoad and OnPageExit both reset it to
            // closed.
            EnableChangingInstallOptions = false;
            AllComponentsCritical = false;
            AllowMoveToNavigationPage = true;

        }
        #endregion

        #region Properties

        /// <summary>
        /// This getter reorders the install manager's own list and returns that list, not a copy.
        /// The critical items are moved to the front in their order: [A(c), X, B(c)] becomes
        /// [A, B, X], on every read.
        /// </summary>
        public List<CustomerVisibleFeature> Features
        {
            get
            {
                List<CustomerVisibleFeature> criticalProducts = this.InstallManager.InstallFeaturesAvailable.FindAll(p1 => p1.IsCritical == true);
                int front = 0;
                foreach (CustomerVisibleFeature cvf in criticalProducts)
                {
                    this.InstallManager.InstallFeaturesAvailable.Remove(cvf);
                    this.InstallManager.InstallFeaturesAvailable.Insert(front++, cvf);
                }
                List<CustomerVisibleFeature> features = this.InstallManager.InstallFeaturesAvailable;
                return features;
            }
        }


        /// <summary>
        /// Reads false, instead of throwing, when no install manager is set.
        /// </summary>
        public bool IsForcedMinimumInstall
        {
            get
            {
                if (this.InstallManager != null)
                {
                    return this.InstallManager.IsForcedMinimumInstall;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// GatherInstallManagerData sets these true when any feature matches and never sets them
        /// back to false, so a reload keeps an earlier true.
        /// </summary>
        public bool InternetComponentsAreAvailable { get; set; }
        public bool ToolbarComponentsAreAvailable { get; set; }
        #endregion

        #region Actions


        /// <summary>
        /// Toggles the options panel. Closing it pushes the full available list to
        /// InstallFeaturesSelected, with each feature's current IsSelected flag; opening it only
        /// changes the flag.
        /// </summary>
        public void ChangeInstallOptions()
        {
            if (EnableChangingInstallOptions)
            {
                EnableChangingInstallOptions = false;
                this.InstallManager.InstallFeaturesSelected = m_InstallFeaturesAvailable;

                RaisePropertyChanged("EnableChangingInstallOptions");
            }
            else
            {
                EnableChangingInstallOptions = true;
                
                RaisePropertyChanged("EnableChangingInstallOptions");
            }

        }

        /// <summary>
        /// The checkbox Tag must hold the feature Name as a string, and IsChecked must not be null,
        /// or the cast or Value throws. The lists must already exist, which OnPageLoad ensures.
        /// </summary>
        public void CheckBoxClicked(RoutedEventArgs eventArgs)
        {
            CheckBox checkbox = (CheckBox)eventArgs.Source;
            bool isChecked = checkbox.IsChecked.Value;
            string productName = (string)checkbox.Tag;

            if (isChecked == true)
            {
                AddOperationToExecuteList(productName);
            }
            else
            {
                RemoveOperationToExecuteList(productName);
            }
        }
        #endregion

        #region Overloaded/Overridden/Abstract

        /// <summary>
        /// InsertRange copies references, so m_InstallFeaturesAvailable holds the install manager's
        /// own feature objects. Setting IsSelected here or in the checkbox handlers therefore
        /// changes them too.
        /// </summary>
        private void GatherInstallManagerData()
        {
            //Get lists from inst manager.
            //Set the Selected flag in the list returned from the inst manager to TRUE because the inst manager list only contains selected items.
            m_InstallFeaturesAvailable = new List<CustomerVisibleFeature>();
            m_InstallFeaturesSelected = new List<CustomerVisibleFeature>();

            //Enable all components by default here. 
            foreach (CustomerVisibleFeature cvf in this.InstallManager.InstallFeaturesAvailable)
            {
                cvf.IsSelected = true;
            }

            m_InstallFeaturesAvailable.InsertRange(0, this.InstallManager.InstallFeaturesAvailable); 
            m_InstallFeaturesSelected.InsertRange(0, this.InstallManager.InstallFeaturesAvailable);

            if (m_InstallFeaturesAvailable.Any(ifa => ifa.IsInternetComponent == true))
            {
                // there are internet components so display appropriate text
                Logger.LogVerbose("There are internet components so display appropriate text",LogCat.InstallManager, LogVerb.Lvl5);
                InternetComponentsAreAvailable = true;
                RaisePropertyChanged("InternetComponentsAreAvailable");

            }

            if (m_InstallFeaturesAvailable.Any(ifa => ifa.IsToolbar == true))
            {
                // there are toolbar components so display appropriate text
                Logger.LogVerbose("There are toolbar components so display appropriate text",LogCat.InstallManager, LogVerb.Lvl5);
                ToolbarComponentsAreAvailable = true;
                RaisePropertyChanged("ToolbarComponentsAreAvailable");

            }

            // An empty feature list has no non-critical item, so AllComponentsCritical becomes
            // true and the install options stay hidden.
            if (m_InstallFeaturesAvailable.Any(ifa => ifa.IsCritical == false))
            {
                // there is at least one non-critical component so display the install options

                Logger.LogVerbose("There are non-critical components so display install options",LogCat.InstallManager, LogVerb.Lvl5);
                AllComponentsCritical = false;
                RaisePropertyChanged("AllComponentsCritical");
            }

            else
            {
                // there are no non-critical components so do not display the install options
                Logger.LogVerbose("There are no non-critical components so do not display install options",LogCat.InstallManager, LogVerb.Lvl5);
                AllComponentsCritical = true;
                RaisePropertyChanged("AllComponentsCritical");
            }

        }

        private void UpdateVisuals() // nothing to update here until we're using a treeview of features....
        {
        }

        /// <summary>
        /// True when some feature with exactly that name (case-sensitive Equals) is selected.
        /// </summary>
        private bool IsThisItemChecked(string name)
        { 
            foreach (CustomerVisibleFeature feature in m_InstallFeaturesAvailable)
            {                
                if (feature.Name.Equals(name))
                {
                    if (feature.IsSelected == true)
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Acts only on the first available feature with that name, and an unknown name changes
        /// nothing. The selected list gets a clone, and only when no entry of that name is present,
        /// so repeated checks add no duplicates. Example: unchecking and then rechecking B in [A,
        /// B, C] leaves the selected list as [A, C, clone of B].
        /// </summary>
        private void AddOperationToExecuteList(string name)
        {

            foreach (CustomerVisibleFeature feature in m_InstallFeaturesAvailable)
            {
                if (feature.Name.Equals(name))
                {
                    feature.IsSelected = true;

                    bool alreadyThere = false;
                    foreach (CustomerVisibleFeature featureInstalled in m_InstallFeaturesSelected)
                    {
                        if (featureInstalled.Name.Equals(name))
                        {
                            alreadyThere = true;
                            break;
                        }
                    }

                    if (!alreadyThere)
                    {
                        // Clone the description and the other properties.
                        CustomerVisibleFeature cvf = feature.Clone();                        
                        m_InstallFeaturesSelected.Add(cvf);
                    }
                    break;
                }
                
            }
        }

        /// <summary>
        /// Clears IsSelected on the first available feature of that name and removes the first
        /// selected entry with that name. The break right after Remove stops the foreach before it
        /// would move on over a list that has changed.
        /// </summary>
        private void RemoveOperationToExecuteList(string name)
        {
            foreach (CustomerVisibleFeature feature in m_InstallFeaturesAvailable)
            {
                if (feature.Name.Equals(name))
                {
                    feature.IsSelected = false;                    
                    break;
                }
            }

            // Remove it from the list.
            foreach(CustomerVisibleFeature feature in m_InstallFeaturesSelected)
            {
                if (feature.Name.Equals(name))
                {
                    m_InstallFeaturesSelected.Remove(feature);
                    break;
                }
            }
        }
        #endregion

        # region Unit Test Support and Validation

        override internal bool IsValid()
        {
            return true;
        }
        #endregion
        /// <summary>
        /// Both are null until GatherInstallManagerData runs from OnPageLoad.
        /// </summary>
        private List<CustomerVisibleFeature> m_InstallFeaturesAvailable, m_InstallFeaturesSelected;
        public bool AllComponentsCritical
        {
            get;
            set;
        }

        #region Page Events

        /// <summary>
        /// The PonyExpress flags start true on each load, and ValidatePonyExpress recomputes them
        /// on exit. The lists are built after base.OnPageLoad returns.
        /// </summary>
        public override void OnPageLoad()
        {
            this.InstallManager.UploadInstallReportSelection = true;
            this.InstallManager.PonyExpressSelection = true;
            this.InstallManager.PonyExpressAvailable = true;

            Logger.PerfReportTrace("Enter SoftwareToInstall Page", true);
            EnableChangingInstallOptions = false;
            RaisePropertyChanged("EnableChangingInstallOptions");

            base.OnPageLoad();
            GatherInstallManagerData();
        }


        /// <summary>
        /// With the panel open, only the features still checked are sent. With it closed, the full
        /// available list is sent, so unchecked items remain in it but carry IsSelected false.
        /// </summary>
        public override void OnPageExit()
        {
            Logger.LogVerbose("Beginning Exit Page: " + m_pageName, LogCat.InstallManager, LogVerb.Lvl5);

            //Update the InstManager with the most recent features selected.
            if (EnableChangingInstallOptions)
            {
                this.InstallManager.InstallFeaturesSelected = m_InstallFeaturesSelected;
            }
            else
            {
                this.InstallManager.InstallFeaturesSelected = m_InstallFeaturesAvailable;
            }

            EnableChangingInstallOptions = false;
            RaisePropertyChanged("EnableChangingInstallOptions");

            // Runs after InstallFeaturesSelected is assigned, because it reads that property.
            ValidatePonyExpress();

            Logger.LogVerbose("Exiting Page: " + m_pageName, LogCat.InstallManager, LogVerb.Lvl5);
            base.OnPageExit();
        }

        /// <summary>
        /// Substring match on the name: the first matching feature that is also selected sets both
        /// flags true and ends the scan, and otherwise both become false. Example: with the panel
        /// closed and the study box unchecked, the feature is in the list but not selected, so both
        /// flags become false.
        /// </summary>
        public void ValidatePonyExpress()
        {
            // make sure that pony express is available and selected for this install
            // if selected for this pass...
            foreach (CustomerVisibleFeature feature in this.InstallManager.InstallFeaturesSelected)
            {
                if (feature.Name.Contains("IXVEVO Product Improvement Study"))
                {
                    if (feature.IsSelected)
                    {
                        Logger.LogInfo("PonyExpress will be available.", LogCat.InstallManager);
                        this.InstallManager.PonyExpressAvailable = true;
                        this.InstallManager.PonyExpressSelection = true;
                        return;
                    }

                }
            }
            
            // ...we didn't find a valid, available, and selected pony express feature somewhere
            // so don't put it on description pages
            Logger.LogInfo("PonyExpress will not be available.", LogCat.InstallManager);
            this.InstallManager.PonyExpressAvailable = false;
            this.InstallManager.PonyExpressSelection = false;
        }


        #endregion
    }
}
