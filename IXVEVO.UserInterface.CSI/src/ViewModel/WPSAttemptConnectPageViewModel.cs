namespace IXVEVO.UserInterface.CSI.ViewModel
{
    using System;
    using System.Dynamic;
    using System.Windows.Controls;
    using System.Windows;
    using System.Runtime.CompilerServices;

    using IXVEVO.CommonTools.CSI;
    using IXVEVO.InstallManager.CSI;

    using IXVEVO.UserInterface.CSI;
    using Caliburn.PresentationFramework.Actions;

    /// <summary>
    /// Attempting to Connect via WPS
    /// </summary>
    public class WPSAttemptConnectPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// Passed together to StartWPSSearch; the period is 180 times the interval, and the buffer
        /// is 15 times the interval.
        /// </summary>
        private const Int32 m_timeoutPeriod = 180000;
        private const Int32 m_timeoutInterval = 1000;
        private const Int32 m_timeoutBuffer = 15000;


        /// <summary>
        /// Backing field for HideStopSearchButton; it is read and written only through that
        /// property.
        /// </summary>
        private bool stopSearchButtonVisible;

        public bool WPSConnectionTrying { get; set; }

        public bool WPSConnectionCompleteSuccess { get; set; }
        
        /// <summary>
        /// Constructor
        /// </summary> 
        public WPSAttemptConnectPageViewModel()
        {
            // Every navigation button is off and Next is fully transparent, so the user cannot
            // leave through them while the search runs.
            HasNextEnabled = false;
            HasBackEnabled = false;
            HasHelpEnabled = false;
            HasCancelEnabled = false;
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            NextButtonOpacity = 0.00f;
            m_pageName = "WPSAttemptConnectPage";
            WPSConnectionTrying = true;
            RaisePropertyChanged("WPSConnectionTrying");

            WPSConnectionCompleteSuccess = false;

            HideStopSearchButton = false; 
        }

        /// <summary>
        /// View Model Page flips the StopSearch button to visible
        /// </summary>
        public bool HideStopSearchButton
        {
            get
            {
                // The property raises no change notification itself, so callers raise
                // "HideStopSearchButton" after setting it.
                return stopSearchButtonVisible;
            }
            set
            {
                stopSearchButtonVisible = value;
            }

        }

        /// <summary>
        /// Creates a background process that checks for network printers
        /// Parameter  -  None  
        /// </summary>
        [AsyncAction(BlockInteraction = true)]
        public void UpdateProgress() 
        {
            // Resets progress to zero before a new search so a value from an earlier run is not
            // shown.
            CurrentPercentage = 0;
            RaisePropertyChanged("CurrentPercentage");

            HideStopSearchButton = false;
            RaisePropertyChanged("HideStopSearchButton");


            // Subscribing before StartWPSSearch means progress events raised right after the start
            // are not missed.
            SubscribeToInstMgrDiscoveryProgressEvents();
           
            this.InstallManager.StartWPSSearch(m_timeoutPeriod, m_timeoutInterval, m_timeoutBuffer);
        }

        /// <summary>
        /// Method for turning off background process created by UpdateProgress
        /// Parameter  -  None
        /// </summary>
        [AsyncAction(BlockInteraction = true)]
        public void StopSearch()
        {
            Logger.LogInfo("Start StopSearch", LogCat.Install);

            // The button is hidden before stopping so it cannot be pressed again while the stop
            // runs.
            HideStopSearchButton = true;
            RaisePropertyChanged("HideStopSearchButton");

            // Both network discovery and the WPS search are stopped, so neither keeps running
            // after this returns.
            this.InstallManager.StopNetworkDeviceDiscovery();
            this.InstallManager.StopWPSSearch();

            Logger.LogInfo("End StopSearch", LogCat.Install);
        }

        /// <summary>
        /// Validates the data on this page, and advances if valid
        /// Parameter  -  None
        /// </summary> 
        internal override bool IsValid()
        {
            // Always valid; nothing here blocks advancing.
            return true;
        }

    }
}
