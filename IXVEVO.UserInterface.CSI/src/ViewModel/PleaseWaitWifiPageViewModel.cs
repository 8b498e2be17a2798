/*
 * Drives the wait page that gets the printer onto the chosen Wi-Fi network, then picks the next
 * page from the result. UpdateProgress runs as a blocking async action and clears earlier
 * NetworkError and WirelessTimeOut flags. It then calls AttemptToAssociate and, if that succeeds,
 * QueryDeviceForNetworkInfo. Both poll the install manager and sleep SleepDuration before each
 * try. One of three helpers then records connection flags on the install manager and sets
 * NextPage, while an ApplicationException sends the user to ReconnectUSBPage instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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
    public class PleaseWaitWifiPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// Both limits are compared with &lt;=, so each polling loop makes up to 11 tries, which is
        /// up to 55 seconds at the default SleepDuration of 5000 ms.
        /// </summary>
        private const int MaxAssociateRetries = 10;
        private const int MaxCheckIfConnectedRetries = 10;
        public int SleepDuration = 5000;  // will be used in Unit test to speed them up
        /// <summary>
        /// Backing field for ConnectionState, filled in OnPageLoad; the action methods below read
        /// InstallManager.ConnectionState directly rather than this copy.
        /// </summary>
        private IConnectionState ev;


        #region Constructor(s)/Destructor
        /// <summary>
        /// All four navigation buttons are disabled while the page waits; the way forward comes
        /// from the NextPage value that UpdateProgress sets.
        /// </summary>
        public PleaseWaitWifiPageViewModel()
        {
            
            HasNextEnabled = false; 
            HasBackEnabled = false;                       
            HasHelpEnabled = false; 
            HasCancelEnabled = false;
            InstallPhase = InstallPhaseType.Install;
            m_pageName = "PleaseWaitWifiPage";
        }
        #endregion

        #region Properties

        public IConnectionState ConnectionState
        {

            get { return ev; }

            set { ev = value; }

        }

        #endregion

        #region Overloaded/Overridden/Abstract

        public override void OnPageLoad()
        {

            Logger.PerfReportTrace("Enter PleaseWaitWifiPage", false);

            // A missing install manager is a hard precondition: the page throws before
            // base.OnPageLoad runs.
            if (this.InstallManager != null)
            {

                //Copy the InstallManager.ConnectionState variable to our local variable.
                ConnectionState = this.InstallManager.ConnectionState;

            }

            else

            {
                throw new ApplicationException(("NetworkPrintersNotFoundPageView: Install Manager not initialized"));
            }

            base.OnPageLoad();

        }

        public override void OnPageExit()
        {

            Logger.PerfReportTrace("Exit PleaseWaitWifiPage", true);
            base.OnPageExit();

        }
        #endregion

        #region Actions

        /// <summary>
        /// Outcomes: not associated leads to WifiManualSSIDPage with WirelessTimeOut; associated
        /// but with no usable IPv4 or IPv6 address leads to WifiManualSSIDPage with NetworkError;
        /// an address found leads to DiscoveryProgressPage. Only ApplicationException is caught
        /// here, and any other exception leaves the method.
        /// </summary>
        [AsyncAction(BlockInteraction = true)]
        public void UpdateProgress()
        {
            
            // Simulate searching for network progress bar with 4 increments:
            SetCurrentPercentage(3);

            // delete any connection errors from last time
            this.InstallManager.ConnectionState.RemoveState(ConnectionStatusType.NetworkError | ConnectionStatusType.WirelessTimeOut);

            try
            {
                this.InstallManager.ReLockPort();
                IncrementCurrentPercentage(2);

                if (AttemptToAssociate())
                {
                    var deviceNetworkInfo = QueryDeviceForNetworkInfo();

                    // The result is checked again because QueryDeviceForNetworkInfo also returns
                    // when its retries run out without an address.
                    if (IsDeviceOnNetwork(deviceNetworkInfo))
                    {
                        SetupDeviceDiscoveryInformation(deviceNetworkInfo);
                    }
                    else
                    {
                        HandleDeviceNotOnNetworkFailure();
                    }


                }
                else
                {
                    CouldNotAssociateSetupVSACodes();

                }
            }
            catch (ApplicationException e)
            {
                Logger.LogError("Exception caught attempting to associate device, " + e.Message, LogCat.WifiConfig);
                Logger.LogError(e, LogCat.WifiConfig);
                NextPage = "ReconnectUSBPage";

            }

            // update associated label visibility by checking IsDeviceAssociatedWithWifiNetwork property 
            // (which gets the info dynamically, instead of the member variable)
            RaisePropertyChanged("WifiPreConfigComplete");
        }

        private void HandleDeviceNotOnNetworkFailure()
        {
            // since we couldn't get the device's IP address, mark this as a networkError and ask user to manually
            // enter the IP Address of the device.
            Logger.LogVerbose("via LEDM: could not acquire IP address",LogCat.WifiConfig,LogVerb.Lvl5);
            this.InstallManager.ConnectionState.AddState(ConnectionStatusType.NetworkError);
            NextPage = "WifiManualSSIDPage";
        }

        /// <summary>
        /// IPv4 is preferred: the discovery type is IPv4Address when IsIPv4Available accepts the
        /// address and IPv6Address otherwise, but both addresses, the hardware address and the host
        /// name are copied either way.
        /// </summary>
        private void SetupDeviceDiscoveryInformation(Installer_NetworkPrinter fromDevice)
        {
            Logger.LogVerbose("via LEDM. IPv4: " + fromDevice.IPv4Address + " IPv6: " + fromDevice.IPv6Addresses, LogCat.WifiConfig, LogVerb.Lvl5);
            // ConfiguredDeviceSelected is the flag AttemptToAssociate checks, so a later run skips
            // the association request.
            this.InstallManager.ConnectionState.ReplaceState(
                ConnectionStatusType.NetworkError, ConnectionStatusType.ConfiguredDeviceSelected);

            var selectedDevice = new DeviceDiscoverySelection();
            if (IsIPv4Available(fromDevice.IPv4Address))
            {
                selectedDevice.DiscoverySelectionType = DeviceDiscoveryType.IPv4Address;
            }
            else
            {
                selectedDevice.DiscoverySelectionType = DeviceDiscoveryType.IPv6Address;
            }
            Logger.LogVerbose("Setting DeviceDiscoveryType to " + selectedDevice.DiscoverySelectionType,LogCat.InstallManager, LogVerb.Lvl5);

            selectedDevice.IPv4Address = fromDevice.IPv4Address;
            selectedDevice.IPv6Address = fromDevice.IPv6Addresses;
            selectedDevice.HardwareAddress = fromDevice.HardwareAddress;
            selectedDevice.HostName = fromDevice.HostName;
            this.InstallManager.DiscoverySelection = selectedDevice;
            Logger.LogVerbose("HardwareAddress for selected Device: " + this.InstallManager.DiscoverySelection.HardwareAddress, LogCat.InstallManager, LogVerb.Lvl5);
            NextPage = "DiscoveryProgressPage";
        }

        /// <summary>
        /// The do-while always sleeps before the first query, so even an immediate success waits
        /// one SleepDuration, and each poll adds 3 to the progress. The last result is returned
        /// even when no address was found.
        /// </summary>
        private Installer_NetworkPrinter QueryDeviceForNetworkInfo()
        {
            int checkIfConnectedCounter = 0;
            Installer_NetworkPrinter deviceNetworkInfo;
            do
            {
                Thread.Sleep(SleepDuration);
                deviceNetworkInfo = this.InstallManager.GetDeviceNetworkAttributes();
                IncrementCurrentPercentage(3);
                
                // two exit conditions:
                // 1.  we have at least one valid IP address
                // 2.  we've checked too many times.
                checkIfConnectedCounter++;
            } while (checkIfConnectedCounter <= MaxCheckIfConnectedRetries && !IsDeviceOnNetwork(deviceNetworkInfo));
            return deviceNetworkInfo;
        }

        /// <summary>
        /// Returns true at once, with no request and no sleep, when ConfiguredDeviceSelected is
        /// already set. Otherwise it sends one association request for SelectedWifiNetwork and then
        /// polls IsDeviceAssociatedWithWifiNetwork until it is true or the retry limit passes.
        /// </summary>
        private bool AttemptToAssociate()
        {
            bool deviceIsAssociated = this.InstallManager.ConnectionState.CheckState(ConnectionStatusType.ConfiguredDeviceSelected);

            int associateAttempts = 0;

            if (!deviceIsAssociated)
            {

                this.InstallManager.AssociateWithANetwork(this.InstallManager.SelectedWifiNetwork);
                IncrementCurrentPercentage(1);

                do
                {
                    // loop to check if it took...
                    Thread.Sleep(SleepDuration);
                    deviceIsAssociated = this.InstallManager.IsDeviceAssociatedWithWifiNetwork;
                    IncrementCurrentPercentage(3);

                    Logger.LogVerbose("Device associated with wifi NW: " + deviceIsAssociated.ToString(), LogCat.WifiConfig, LogVerb.Lvl5);

                    associateAttempts++;

                } while (associateAttempts <= MaxAssociateRetries && !deviceIsAssociated);

            }
            return deviceIsAssociated;
        }

        /// <summary>
        /// Whatever GetVSACodes returns, null included, is stored on the install manager; the null
        /// check only guards the logging loop.
        /// </summary>
        private void CouldNotAssociateSetupVSACodes()
        {
            // Map Exit code to VSA code(s)
            Logger.LogVerbose("Could not associate. Gathering VSA Codes.",LogCat.WifiConfig, LogVerb.Lvl5);
            this.InstallManager.ConnectionState.AddState(ConnectionStatusType.WirelessTimeOut);
            List<WirelessVSACode> vsaCodes;
            vsaCodes = this.InstallManager.GetVSACodes();

            //Get VSA codes and store them in InstallManager.
            this.InstallManager.VsaCodes = vsaCodes;

            if (vsaCodes != null)
            {
                foreach (WirelessVSACode vsaCode in vsaCodes)
                {
                    Logger.LogVerbose("VSA code returned: " + vsaCode.RuleNumber, LogCat.WifiConfig, LogVerb.Lvl5);
                }
            }

            IncrementCurrentPercentage(3);
            NextPage = "WifiManualSSIDPage";
        }

        /// <summary>
        /// The IPv6 check runs only when the IPv4 check fails. A verdict is logged on every call,
        /// including each polling iteration.
        /// </summary>
        private bool IsDeviceOnNetwork(Installer_NetworkPrinter fromDevice)
        {
            if (IsIPv4Available(fromDevice.IPv4Address))
            {
                Logger.LogInfo("valid IPv4 address found, returning true", LogCat.InstallManager);
                return true;
            }
            else
            {
                if (IsIPv6Available(fromDevice.IPv6Addresses))
                {
                    Logger.LogInfo("valid IPv6 address found, returning true", LogCat.InstallManager);
                    return true;
                    
                }
                Logger.LogInfo("no valid IP address found, returning false", LogCat.InstallManager);
                return false;
            }
                
        }

        #region Unit Test Support and Validation
        override internal bool IsValid()
        {
            return true;
        }
        #endregion

        # endregion


    }
}
