/*
 * Starts a network device search from the user's discovery selection and removes its progress
 * subscription when the page is left. UpdateProgress subscribes to the install manager's progress
 * events before starting discovery, and OnPageExit unsubscribes them.
 */
using Caliburn.PresentationFramework.Actions;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// DiscoveryProgressPage: searches the network for the printer as the user asked on
    /// ConnectionChoicePage; the base class follows the progress, retries by the other
    /// addresses, and chooses the page the results lead to.
    /// </summary>
    public class DiscoveryProgressPageViewModel : CSIPageViewModelBase
    {
        public DiscoveryProgressPageViewModel()
        {
            m_pageName = "DiscoveryProgressPage";
            InstallPhase = InstallPhaseType.ConnectTheDevice;
            // Next is hidden, so the page has no Next button to leave by.
            NextButtonFunction = ButtonFunctionType.Hidden;
            HasCancelEnabled = true;
        }

        /// <summary>
        /// When run through ActionInvoker, this runs on a worker thread with interaction blocked
        /// until the method returns.
        /// </summary>
        [AsyncAction(BlockInteraction = true)]
        public void UpdateProgress()
        {
            DeviceDiscoverySelection selection = InstallManager.DiscoverySelection;
            // Stays null for any selection type not listed below, so discovery then starts with a
            // null address.
            string address = null;
            switch (selection.DiscoverySelectionType)
            {
                case DeviceDiscoveryType.IPv4Address: address = selection.IPv4Address; break;
                case DeviceDiscoveryType.IPv6Address: address = selection.IPv6Address; break;
                case DeviceDiscoveryType.Hostname: address = selection.HostName; break;
                case DeviceDiscoveryType.Hardware: address = selection.HardwareAddress; break;
            }
            SetCurrentPercentage(0);
            // Subscribing before the start lets events raised during the start call still be
            // received.
            SubscribeToInstMgrDiscoveryProgressEvents();
            InstallManager.StartNetworkDeviceDiscovery(InstallManager.NetworkModelFilter, address, selection.DiscoverySelectionType);
        }

        public override void OnPageExit()
        {
            UnSubscribeToInstMgrDiscoveryProgressEvents();
            base.OnPageExit();
        }

        internal override bool IsValid()
        {
            return true;
        }
    }
}
