/*
 * Drives the page where the user connects the device directly, by USB or through a smart install
 * device. On load it copies the install manager's connection choice and shared connection state.
 * It switches to USB if network hardware was found first but the DevConnection option asks for
 * USB. It then either reports plug and play as already complete or subscribes to plug and play
 * events and waits. A skip check box lets the user go on without a device. Leaving the page
 * unsubscribes from those events and resets the detection flag and the buttons.
 */
using System;
using CommonServiceLocator;
using IXVEVO.CommonTools;

using System.Management;

using Action = Caliburn.PresentationFramework.Actions;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class DirectConnectPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// Stays USB until OnPageLoad copies the install manager's ConnectionSelection;
        /// ShouldUSBSOWTextBeVisibile reads it.
        /// </summary>
        private DeviceConnectionType m_deviceConnectionType = DeviceConnectionType.Usb;
        private IConnectionState m_connectionState;

        #region Constructor
        public DirectConnectPageViewModel()
        {
            //set buttons
            HasNextEnabled = false;
            HasBackEnabled = true;

            this.InstallPhase = InstallPhaseType.ConnectTheDevice;
            DeviceConnectionDetected = false;
            m_pageName = "DirectConnectPage";
            // A device found hides the skip check box.
            PropertyChanged += (s, e) =>
            {
                // ShouldSkipCheckBoxBeVisibile is computed from DeviceConnectionDetected, so the
                // view re-reads it whenever a change to the detection flag is announced.
                if (e.PropertyName == "DeviceConnectionDetected")
                {
                    RaisePropertyChanged("ShouldSkipCheckBoxBeVisibile");
                }
            };
        }
        #endregion

        #region Action Methods
        /// <summary>
        /// Takes the check box state. Checked makes Next visible and enabled; unchecked hides it
        /// (opacity 0) and disables it. SetupForPnP calls this with false once plug and play has
        /// started, so an install in progress cannot be skipped.
        /// </summary>
        public void SkipConnectUSB(bool skipConnectUSB)
        {
            if (skipConnectUSB)
            {
                NextButtonOpacity = 1.0f;
                HasNextEnabled = true;
                RaisePropertyChanged("SkipConnectUSB");
                RaisePropertyChanged("EnableNext");
            }
            else
            {
                NextButtonOpacity = 0.0f;
                HasNextEnabled = false;
                RaisePropertyChanged("NoSkipConnectUSB");
                RaisePropertyChanged("DisableNext");
            }
        }

        /// <summary>
        /// Should the skip USB checkbox be shown
        /// </summary>
        /// <returns>true if the skip USB check box should be shown</returns>
        public bool ShouldSkipCheckBoxBeVisibile
        {
            get
            {
                // Shown only when the product allows skipping plug and play and no device has been
                // detected yet.
                if (this.InstallManager.ProductInfo.ShowSkipPnPCheckbox && !this.DeviceConnectionDetected)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool ShouldUSBSOWTextBeVisibile
        {
            get
            {
                // True only for a smart install connection whose device is not attached. Each true
                // result writes an install report entry, so every read of this property by the
                // view writes one.
                if ((m_deviceConnectionType == DeviceConnectionType.SmartInstall) &&
                    !this.InstallManager.IsSmartInstallDeviceConnected(false))
                {
                    Logger.InstallReportInfo("USBSOWOptionPresented=true");
                    return true;
                }
                else
                    return false;
            }
        }

        public DeviceConnectionType DeviceConnType
        {
            get
            {
                return m_deviceConnectionType;
            }
            set
            {
                m_deviceConnectionType = value;
            }
        }

        public IConnectionState ConnectionState
        {
            get { return m_connectionState; }
            set { m_connectionState = value; }
        }
        #endregion

        #region CSIPageViewModelBase Methods

        internal override bool IsValid()
        {
            return true;
        }
        #endregion

        #region Overrides
       
        public void PreviousPageOverride()
        {
            this.PreviousPage = "ConnectionChoicePage";            
        }

        /// <summary>
        /// Unsubscribes both plug and play handlers so later events no longer reach this page. Then
        /// it restores the detection flag and buttons to their constructor values for the next
        /// visit.
        /// </summary>
        public override void OnPageExit()
        {
            this.UnSubscribeToPnPDisconnectEvents();
            this.UnSubscribeToPnPConnectEvents();
            DeviceConnectionDetected = false;
            RaisePropertyChanged("DeviceConnectionDetected");

            HasBackEnabled = true;
            HasNextEnabled = false;
            base.OnPageExit();
        }

        /// <summary>
        /// Any exception here, including a missing install manager, is logged and swallowed, so
        /// base.OnPageLoad still runs.
        /// </summary>
        public override void OnPageLoad()
        {
            try
            {
                if (this.InstallManager != null)
                {
                    String devConnOpt = "";
                    if((this.InstallerParams != null))
                        devConnOpt = this.InstallerParams.GetOption("DevConnection").ToUpper();
                    this.Logger.LogInfo("Connectionn Type Parameter = " + devConnOpt, LogCat.ViewModel);
                    
                    /* if we found network first but USB connection was specified on the command line, then switch to USB
                     * and start hardware listening and connect if already plugged in, or wait for user to plug it in */
                    if (this.InstallManager.IsNetworkHWFirst && devConnOpt == "USB") 
                    {
                        // Switches the selection and state to USB and clears the network plug
                        // failure. It starts listening and clears the network-first flag, so this
                        // switch happens once.
                        this.InstallManager.ConnectionSelection = DeviceConnectionType.Usb;
                        Logger.LogInfo("InstallManager.ConnectionSelection = USB", LogCat.ViewModel);
                        this.InstallManager.ConnectionState.SetState(ConnectionStatusType.WiredOrUSBFoundDevice);
                        Logger.LogInfo("ConnectionState.CheckState = WiredOrUSB", LogCat.ViewModel);
                        this.InstallManager.ConnectionState.RemoveState(ConnectionStatusType.NetworkHardwarePlugFailure);
                        this.InstallManager.ListenForPnPEvents();
                        this.InstallManager.IsNetworkHWFirst = false;
                    }
                    // Read after the possible switch above, so the page sees USB in that case.
                    m_deviceConnectionType = this.InstallManager.ConnectionSelection;
                    this.ConnectionState = this.InstallManager.ConnectionState;
                    // A wireless transfer error is also recorded as a network hardware plug
                    // failure.
                    if (ConnectionState.CheckState(ConnectionStatusType.WifiTransferError))
                        ConnectionState.AddState(ConnectionStatusType.NetworkHardwarePlugFailure);

                    SetupForPnP();

                    // If the user went the 'Auto Credential gathering route', then we skip the
                    // Connection choice page. So, if the user has come to this page, then we don't
                    // want to allow her to back out of the install.
                    if (this.InstallManager.HasOnlyUSBConnection)
                    {
                        HasBackEnabled = false;
                        RaisePropertyChanged("DisableBack");
                    }
                }
                else
                {
                    // Thrown only so the catch below logs it; the page still loads.
                    throw new System.ApplicationException("DirectConnectPageView: Install Manager not initialized");
                }
            }
            catch (System.Exception e)
            {
                Logger.LogError(e, LogCat.ViewModel);
            }

            base.OnPageLoad();

        }
        #endregion
       
        #region Direct Connect

        /// <summary>
        /// A new connect page has been loaded in the main window (this is different from how the WinForm
        /// version did this kind of thing in that the window actually goes away and then a new one is loaded
        /// for each page.  Once this page is loaded we want to (over)ensure than any smart install device
        /// is switched since we are about to perform any necesary event handling on connectivity
        /// </summary>
        [Caliburn.PresentationFramework.Actions.AsyncAction(BlockInteraction = true)]
         public void OnDirectConnectPagePartLoaded()
        {
            // Does nothing unless a smart install device is attached. The AsyncAction attribute
            // runs this asynchronously with interaction blocked.
            if (!this.InstallManager.IsSmartInstallDeviceConnected(false))
            {
                return;
            }

            try
            {
                Logger.LogVerbose("Smart install device was connected", LogCat.ViewModel, LogVerb.Normal);
                // Detection is set to the switch result, so a failed switch leaves it false. An
                // exception instead sets DeviceConnectionFailure.
                this.DeviceConnectionDetected = this.InstallManager.SwitchConnectedSmartInstallDevice();
                this.RaisePropertyChanged(this, m => m.DeviceConnectionDetected);
                Logger.LogVerbose("Smart install device switch = " + this.DeviceConnectionDetected, LogCat.ViewModel, LogVerb.Normal);
            }
            catch
            {
                this.DeviceConnectionFailure = true;
                this.RaisePropertyChanged(this, m => m.DeviceConnectionFailure);
            }
        } 
        #endregion

        #region Plug and Play Code
        /// <summary>
        /// Handles three cases. If plug and play is complete, it shows 100% and signals
        /// auto-continue without subscribing to events. If plug and play has started but not
        /// completed, it marks the device as detected and disables Next. If it has not started, it
        /// only logs. The last two cases subscribe to connect and disconnect events.
        /// </summary>
        private void SetupForPnP()
        {
            if (this.InstallManager.IsPnPComplete)
            {
                Logger.LogVerbose("Plug and Play is already complete.", LogCat.ViewModel, LogVerb.Normal);
                CurrentPercentage = 100;
                RaisePropertyChanged("CurrentPercentage");
                this.DeviceConnectionCompleteSuccess = true;
                RaisePropertyChanged("DeviceConnectionCompleteSuccess");
                RaisePropertyChanged("PnPCompleteAutoContinue");
            }
            else
            {
                if (this.InstallManager.IsPnPStarted && !this.InstallManager.IsPnPComplete)
                {
                    Logger.LogVerbose("Plug and Play has started, but has not completed.", LogCat.ViewModel, LogVerb.Normal);
                    DeviceConnectionDetected = true;
                    SkipConnectUSB(false);
                    RaisePropertyChanged("DeviceConnectionDetected");
                    RaisePropertyChanged("DisableBack");
                }
                else
                {
                    Logger.LogVerbose("Plug and Play has not started.  ", LogCat.ViewModel, LogVerb.Normal);
                }

                this.SubscribeToPnPConnectEvents();
                this.SubscribeToPnPDisconnectEvents();
                
                // Listening starts here only when USB is the only connection type.
                if (this.InstallManager.HasOnlyUSBConnection)
                {
                    this.InstallManager.ListenForPnPEvents();
                }
            }
        }

        /// <summary>
        /// Subscribes to connect events only, not disconnect, and then starts the install manager's
        /// listener. Exceptions are logged and swallowed.
        /// </summary>
        public void ListenForPnPEvents()
        {
            try
            {
                Logger.LogVerbose("YOU SHOULD NEVER SEE THIS IN A LOG FROM A NORMAL INSTALL", LogCat.ViewModel, LogVerb.Normal);
                Logger.LogVerbose("ListenForPnPEvents() started", LogCat.ViewModel, LogVerb.Normal);
                this.SubscribeToPnPConnectEvents();
                ReturnStatusType returnStatus = this.InstallManager.ListenForPnPEvents();
            }
            catch (System.Exception e)
            {
                Logger.LogError(e, LogCat.ViewModel);
            }

        }

        #endregion
    }
}
