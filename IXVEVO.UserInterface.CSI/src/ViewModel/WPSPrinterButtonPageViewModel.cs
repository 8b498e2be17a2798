namespace IXVEVO.UserInterface.CSI.ViewModel
{
    using System.Dynamic;
    using System.Windows.Controls;
    using System.Windows;

    using Caliburn.PresentationFramework.Actions;

    using IXVEVO.UserInterface.CSI;

    /// <summary>
    /// Allows use to use the WPS button on the Printer
    /// </summary>
    public class WPSPrinterButtonPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// Starts true so no network warning shows before the first check.
        /// </summary>
        bool m_networkDetected;

        /// <summary>
        /// Constructor
        /// </summary> 
        public WPSPrinterButtonPageViewModel()
        {
            HasBackEnabled = true;
            HasCancelEnabled = true;
            HasHelpEnabled = false;
            HasNextEnabled = true;
            NextButtonOpacity = 1.00f;
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            m_pageName = "WPSPrinterButtonPage";
            // Uses the property, not the field, so the same path as IsValid is taken.
            NetworkDetected = true;
        }

        public bool NetworkDetected
        {
            get { return m_networkDetected; }
            set { m_networkDetected = value; }
        }

        /// <summary>
        /// Validates the data on this page, and advances if valid
        /// Parameter  -  None
        /// </summary> 
        internal override bool IsValid()
        {
            // user must have networking, at least one, already enabled (IPv4 or IPv6)
            if (!InstallManager.IsIPv4Available && !InstallManager.IsIPv6Available)
            {
                // Neither IPv4 nor IPv6 is available. The flag is cleared and announced so the
                // view can show it, and false keeps the wizard on this page.
                NetworkDetected = false;
                RaisePropertyChanged("NetworkDetected");
                return false;
            }


            // Resets the flag after an earlier failed check.
            NetworkDetected = true;
            RaisePropertyChanged("NetworkDetected");
            return true;
        }

    }
}
