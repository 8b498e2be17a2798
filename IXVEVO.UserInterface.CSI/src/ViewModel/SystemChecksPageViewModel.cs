using System;
using System.Threading;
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
    /// <summary>
    /// First page of the wizard. It removes USB endpoints where needed, then runs the system
    /// checks.
    /// </summary>
    public class SystemChecksPageViewModel : CSIPageViewModelBase
    {
        #region Constructor(s)/Destructor

        public SystemChecksPageViewModel()
        {
            InstallPhase = InstallPhaseType.Start;
            NextButtonFunction = ButtonFunctionType.Hidden;
            m_pageName = "SystemChecksPage";
        }
        #endregion

        #region Overloaded/Overridden/Abstract
        public override void OnPageLoad()
        {
            Logger.PerfReportTrace("Enter SystemChecksPage", true);
            base.OnPageLoad();
            // raise event to let the CSI that the UI is ready
            this.InstallManager.CreateUIReadyEvent(true, "");
        }

        public override void OnPageExit()
        {
            Logger.PerfReportTrace("Exit SystemChecksPage", true);
            base.OnPageExit();
        }
        #endregion

        #region Actions
        [AsyncAction(BlockInteraction = true)]
        public void UpdateProgress()
        {
            try
            {
                // for main CSI install
                if (IsWin7OrLater())
                {
                    // On a relaunch, the endpoint removal below is skipped.
                    if (!this.InstallManager.IsReLaunch)
                    {
                        // using IsSmartInstallDeviceConnected(false) to determine if we need to remove print end points. Printer install may be possible.
                        if (this.InstallManager.IsSmartInstallDeviceConnected(false))
                        {
                            // Need to remove Print endpoints. 
                            Logger.LogVerbose("Removing SI USB Endpoints,", LogCat.InstallManager, LogVerb.Lvl5);
                            // Only remove Print end points. Print endpoints are driving the discovery for install.
                            this.InstallManager.RemovePrintEndPointsForSmartInstall();
                        }
                        else
                        {
                            // Printer install. Disconnect cable and remove USB end points and register for PnP notifications.
                            Logger.LogVerbose("Calling RaisePropertyChanged(\"DisconnectUSBOverlay\")", LogCat.InstallManager, LogVerb.Lvl5);
                            RaisePropertyChanged("DisconnectUSBOverlay");
                            Logger.LogVerbose("Removing all USB Endpoints,", LogCat.InstallManager, LogVerb.Lvl5);
                            this.InstallManager.RemoveAllUSBEndPoints();
                            Logger.LogVerbose("Continuing with install with cable disconnected.", LogCat.InstallManager, LogVerb.Lvl5);
                        }
                    }
                }

                // for wireless reconfig
                if (this.InstallManager.IsWirelessReConfig)
                {
                    if (!this.InstallManager.IsReConnect)
                    {
                        // bypass ReConnect page and continue with disconnect as for the main CSI install
                        Logger.LogVerbose("Calling RaisePropertyChanged(\"DisconnectUSBOverlay\")", LogCat.InstallManager, LogVerb.Lvl5);
                        RaisePropertyChanged("DisconnectUSBOverlay");
                        // Polls every 500 ms with no upper bound, and returns only once the device
                        // no longer shows as connected.
                        while (IsDeviceStillConnected)
                        {
                            //Wait until device is disconnected before removing USB EndPoints (since printer may still be connected)
                            Logger.LogVerbose("IsDeviceStillConnected=TRUE.", LogCat.InstallManager, LogVerb.Lvl5);
                            Thread.Sleep(500);
                        }

                        Logger.LogVerbose("Removing all USB Endpoints for the current Product being installed,",
                            LogCat.InstallManager, LogVerb.Lvl5);
                        // Order matters: endpoints are removed only after unplugging, then queues
                        // are uninstalled, and PnP listening starts last.
                        this.InstallManager.RemoveAllUSBEndPoints();

                        // uninstall any print drivers of the product being installed over USB
                        Logger.LogVerbose("Removing all Print Queues for the current Driver being installed",
                            LogCat.InstallManager, LogVerb.Lvl5);
                        this.InstallManager.UninstallPrintQueues();

                        this.InstallManager.ListenForPnPEvents();

                        Logger.LogVerbose("Continuing with Wireless Reconfig install with cable disconnected.", LogCat.InstallManager, LogVerb.Lvl5);
                    }

                }

                // Subscribe before starting, so events raised by the checks reach this page.
                SubscribeToInstMgrSystemChecksEvents();
                ReturnStatusType retCode = this.InstallManager.RunSystemChecks(true);
            }
            catch (Exception exc)
            {
                // Any exception, including one from the USB steps, skips RunSystemChecks and leads
                // to the error page.
                Logger.LogError("U/I UpdateProgress Exception: " + exc.Message, LogCat.InstallManager);
                RaisePropertyChanged("ErrorPage");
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
        /// True for 6.1 and above: 6.0 gives false, 6.1 gives true, and 10.0 gives true through the
        /// Major &gt; 6 test.
        /// </summary>
        private Boolean IsWin7OrLater()
        {
            Boolean result = false;
            if (Environment.OSVersion.Version.Major >= 6)
            {
                if (Environment.OSVersion.Version.Major > 6 || Environment.OSVersion.Version.Minor >= 1)
                {
                    Logger.LogVerbose("Win7 Detected.", LogCat.InstallManager, LogVerb.Lvl5);
                    result = true;
                }
            }
            return result;
        }

    }
}
