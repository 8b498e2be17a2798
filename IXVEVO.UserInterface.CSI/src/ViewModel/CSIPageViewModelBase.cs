/*
 * Shared base for installer wizard page view models. It holds each page's navigation and button
 * state, turns install-manager progress and completion events into a progress percentage and
 * page-transition notifications, and starts web links and configured action items as external
 * processes. A page calls a Subscribe method before starting an install-manager task.
 * OnInstMgr_StatusEvent then turns each status event into a percentage through
 * UpdateStatusEventInfo, and OnInstMgr_CompleteEvent detaches the matching handlers before
 * UpdateCompletionEventInfo picks the next page or starts a retry. Views learn of changes only
 * through PropertyChanged, and many names raised there are signals rather than properties.
 * InstallManager, Logger and ProcessStart must be assigned first, because most members dereference
 * them without null checks.
 */
namespace IXVEVO.UserInterface.CSI.ViewModel
{
    using IXVEVO.CommonTools.CSI;
    using IXVEVO.InstallManager.CSI;
    using CommonServiceLocator;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    //---------------------------------------------------------------------------------------------
    public abstract class CSIPageViewModelBase : INotifyPropertyChanged, ICSIPageViewModelBase
    {
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// data members
        /// </summary>
        //--------------------------------------------------------------------------------------
        protected string                m_pageName              = "BaseClassPage";
        /// <summary>
        /// Running total of the status and completion events this instance has handled. Both event
        /// handlers increment it, and nothing in this class resets it.
        /// </summary>
        private int                     m_eventCount;
        /// <summary>
        /// Backing field for IsCurrentPage, kept so the setter can compare values and raise a
        /// notification only on a real change.
        /// </summary>
        private bool                    m_isCurrentPage;

        //---------------------------------------------------------------------------------------------
        public CSIPageViewModelBase()
        {
            // Every page starts with no neighbouring pages, all four navigation buttons disabled
            // with their default labels and functions, and the navigation bar hidden. Derived
            // pages turn on what they need. When shown in a WPF button or label, the underscore in
            // each label marks the access key. NextButtonOpacity is not set here, so it starts at
            // 0.
            PreviousPage = null;
            NextPage = null;
            HasNextEnabled = false;
            NextButtonText = "_Next";
            NextButtonFunction = ButtonFunctionType.Next;
            HasBackEnabled = false;
            BackButtonText = "_Back";
            BackButtonFunction = ButtonFunctionType.Back;
            HasCancelEnabled = false;
            CancelButtonText = "_Cancel";
            CancelButtonFunction = ButtonFunctionType.Cancel;
            HasHelpEnabled = false;
            HelpButtonText = "_Help";
            HelpButtonFunction = ButtonFunctionType.Help;
            HasNavButtonsVisible = false;
            // The page starts outside any install phase and not in warning mode. CheckForUserError
            // later sets IsErrorUserWarning to choose between the warning page and the error page.
            InstallPhase = InstallPhaseType.NotInstalling;
            IsErrorUserWarning = false;
        }

        #region properties
        //---------------------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged = delegate
        {
        };

        //---------------------------------------------------------------------------------------------
        public virtual void RaisePropertyChanged(string propertyName)
        {
            // The event starts with an empty delegate attached, so this call needs no null check
            // and does nothing visible when no view is subscribed. Most notifications in this
            // class go through here by name, including names that are not properties of this
            // class, such as OnPageLoad or SystemChecksExpired. Subscribers just receive the
            // string.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        //----------------------------------------------------------------------------------
        protected virtual void RaisePropertyChanged<
            TModel, TPropVal>(
            TModel model,
            System.Linq.Expressions.Expression<Func<TModel, TPropVal>> propExp)
            // where argument(s) must satisfy the constraint(s) that follow
            where TModel : CSIPageViewModelBase
        {
            // Get the property expression BODY
            System.Linq.Expressions.MemberExpression memberExp =
                (System.Linq.Expressions.MemberExpression)propExp.Body;

            // Raise the property change event
            RaisePropertyChanged(memberExp.Member.Name);
        }

        //---------------------------------------------------------------------
        abstract internal bool IsValid();

        //---------------------------------------------------------------------
        public void Load()
        {
            // Sends the name OnPageLoad as a change notification. It does not call the OnPageLoad
            // method, so whatever listens for that name decides what happens.
            RaisePropertyChanged("OnPageLoad");
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// expose the IM
        /// </summary>
        //---------------------------------------------------------------------
        public IInstallManager InstallManager { get; set; }
        /// <summary>
        /// Stored in mLogger, which is declared at the end of the class and starts null. Almost
        /// every method logs through it without a null check, so it must be assigned before events
        /// or launches are handled. LaunchTheActionItem is the only place that guards a log call
        /// against null.
        /// </summary>
        public IXVEVO.CommonTools.CSI.ILogger Logger {get { return mLogger; } set { mLogger = value; } }
        //---------------------------------------------------------------------
        /// <summary>
        /// expose params container
        /// </summary>
        //---------------------------------------------------------------------
        public IInstallerParams InstallerParams { get; set; }

        public IServiceLocator ServiceLocator { get; set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the process start.
        /// </summary>
        /// <value>The process start.</value>
        //---------------------------------------------------------------------
        public IProcessStart ProcessStart { get; set; }

        //---------------------------------------------------------------------
        public virtual string PageName
        {
            // Returns m_pageName, which keeps its base default unless a derived page changes the
            // field or overrides this property. OnInstMgr_CompleteEvent compares the result with
            // ConnectionChoicePage to decide how a detected device is handled, and the page entry
            // and exit log lines print it.
            get { return m_pageName; }
        }

        //---------------------------------------------------------------------
        public virtual string HelpContent
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public string NextPage
        {
            // Name of the page the wizard should show next. UpdateCompletionEventInfo writes names
            // such as DisconnectUSBPage or NetworkPrintersFoundPage here before it raises
            // DiscoveryProgressExpired, so listeners must read this value when that notification
            // arrives.
            get;
            set;
        }

        //---------------------------------------------------------------------
        public string PreviousPage
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsCurrentPage
        {
            get
            {
                return m_isCurrentPage;
            }

            set
            {
                // Only a real change raises IsCurrentPage. Setting true and then true again sends
                // one notification, not two.
                if ((value != m_isCurrentPage))
                {
                    m_isCurrentPage = value;
                    RaisePropertyChanged("IsCurrentPage");
                }
                // else, nothing changed, so eat the event
            }
        }

        //---------------------------------------------------------------------
        public int CurrentPercentage
        {
            // Progress shown for the current task. The plain setter raises nothing, so code that
            // must update the view goes through SetCurrentPercentage or
            // IncrementCurrentPercentage, which also raise CurrentPercentage.
            get;
            set;
        }

        //---------------------------------------------------------------------
        public NavigationPageItem CurrentNavigationPage
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsSkipConnectUSBSelected
        {
            // Like the other plain flags below, this property raises no notification when set.
            // Callers that need the view updated raise the name themselves, as the PnP connect
            // handling does for DeviceConnectionDetected.
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsDeviceStillConnected
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsUninstall
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsUninstalling
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool ForcedUninstall
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsReLaunch
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsReconfigWireless
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsConnectAnother
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsErrorUserWarning
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsCancelInstall
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsRebootNeeded
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool IsUninstallComplete
        {
            // Read live from the install manager on every get, with no backing value here. For
            // that reason UpdateCompletionEventInfo raises IsUninstallComplete by name after an
            // uninstall finishes without a user error. Reading it throws if InstallManager has not
            // been assigned.
            get { return InstallManager.IsUninstallComplete; }
        }

        //---------------------------------------------------------------------
        public bool IsPrepareToInstallInProgress
        {
            // UpdateCompletionEventInfo clears and announces this flag when prepare-to-install
            // completes, whether or not a user error follows.
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool EnableChangingInstallOptions
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool AllComponentsCritical
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool WsowExceptionCaught
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// List of of LaunchActionItems.  Updated with prepare to install
        /// </summary>
        //---------------------------------------------------------------------
        public ListWrappingObservableCollection<List<LaunchActionItem>> NavigationPageLaunchItems
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public List<string> UserErrors
        {
            // Both user-error properties ask the install manager on each read. They reflect
            // whatever error is recorded when the error or warning page reads them, including the
            // one the discovery failure path sets.
            get { return InstallManager.GetUserErrors(); }
        }
        //---------------------------------------------------------------------
        public string UserErrorTitle
        {
            get { return InstallManager.GetUserErrorTitle(); }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets or sets a value indicating whether the OptIn model type.
        /// </summary>
        //---------------------------------------------------------------------
        public OptInModelType OptInModel
        {
            // Taken from the install manager's product information on each read. There is no
            // setter, so the page cannot change the opt-in type.
            get { return InstallManager.ProductInfo.WebServicesOptInType; }         
        }

        //---------------------------------------------------------------------
        public bool HasNextEnabled
        {
            // The four button groups share one pattern: an enabled flag, an access-key label and a
            // ButtonFunctionType. The constructor sets all of them to disabled with their default
            // labels and functions.
            get;
            set;
        }
        //---------------------------------------------------------------------
        public string NextButtonText
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public float NextButtonOpacity
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public ButtonFunctionType NextButtonFunction
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public bool HasBackEnabled
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public string BackButtonText
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public ButtonFunctionType  BackButtonFunction
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public bool HasCancelEnabled
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public string CancelButtonText
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public ButtonFunctionType CancelButtonFunction
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
         public bool HasHelpEnabled
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public string HelpButtonText
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public ButtonFunctionType HelpButtonFunction
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public bool IsWizardFlowPage
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public bool HasNavButtonsVisible
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// flag which nav button to highlight "C,B,N"
        /// </summary>
        //---------------------------------------------------------------------
        public string NavigationButtonToHighlight
        {
            get;
            set;
        }

        //---------------------------------------------------------------------
        public InstallPhaseType InstallPhase
        {
            // The constructor sets this to NotInstalling, and nothing else in this class changes
            // it.
            get;
            set;
        }

        //---------------------------------------------------------------------
        public bool DeviceConnectionDetected
        {
            // DeviceConnectionDetected is set and announced when a PnP connect starts.
            // DeviceConnectionCompleteSuccess and DeviceConnectionFailure are set when the
            // connection completes, depending on whether CheckForUserError reports an error.
            get;
            set;
        }
        //---------------------------------------------------------------------
        public bool DeviceConnectionCompleteSuccess
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public bool DeviceConnectionFailure
        {
            get;
            set;
        }
        //---------------------------------------------------------------------
        public bool DeviceDisconnected
        {
            // Guard flag for both printer-removal methods. The first removal sets it, and any
            // later call returns at once. Nothing in this class sets it back to false, so a page
            // that expects another disconnect has to reset it itself.
            get;
            set;
        }
        //---------------------------------------------------------------------
        public bool IsSmartInstallDeviceConnected
        {
            // Passes false to the install manager's check on every read, the same argument
            // DetermineNextWirelessPage uses.
            get { return InstallManager.IsSmartInstallDeviceConnected(false); }
        }
        //---------------------------------------------------------------------
        public bool ShowConnectionFlow
        {
            // Only OnPageLoad sets this, from the install manager's connection configuration, so
            // it reads false until the page has been loaded. The same holds for ShowUSBOnlyFlow.
            get;
            private set;
        }
        //---------------------------------------------------------------------
        public bool ShowUSBOnlyFlow
        {
            get;
            private set;
        }
        //---------------------------------------------------------------------
        public bool AllowMoveToNavigationPage
        {
            // Only this class and derived pages can set it. The base class never does, so it stays
            // false unless a derived page sets it.
            get;
            protected set;
        }
        //---------------------------------------------------------------------
        public bool IsAllFileNavActionItemsReachable
        {
            get
            {
                // Gathers the launch items of every navigation page and keeps only the File and
                // File_OEM kinds. The query is deferred, so the return line evaluates it twice,
                // once for All and once for Count.
                IEnumerable<LaunchActionItem> navigationPageLaunchItems =
                    InstallManager.NavigationPages.SelectMany(p => p.LaunchItems).Where(ai => ai.ActionType == LaunchActionItemType.File || ai.ActionType == LaunchActionItemType.File_OEM);

                // All is true for an empty sequence, so the count test makes the result false when
                // no file items exist. Three reachable file items give true; one unreachable item
                // among three gives false; zero file items give false.
                return navigationPageLaunchItems.All(ai => ai.IsReachable) && navigationPageLaunchItems.Count() > 0;
            }
        }
        //---------------------------------------------------------------------
        public bool IsRelaunchAndFileNavActionItemNotReachable
        {
            // True on a relaunch when some file action item cannot be reached or when there are
            // none at all, since IsAllFileNavActionItemsReachable is false in both cases.
            get { return IsReLaunch && !IsAllFileNavActionItemsReachable; }
        }

        #endregion
        #region methods
        //---------------------------------------------------------------------
        public void GoToWebSite(string uri)
        {
            try
            {
                // A null or empty address is turned into an exception so it reaches the same catch
                // as a failed launch. Either way the error is only logged, and the caller sees no
                // exception.
                if (!string.IsNullOrEmpty(uri))
                {
                    string arguments = string.Empty;
                    // The address is handed to ProcessStart with no arguments. Shell execution is
                    // on and redirection off. With the standard ProcessStartInfo, redirection
                    // requires shell execution to be off, and shell execution is what lets an
                    // address open in its registered handler.
                    ProcessStart.Setup(uri, arguments);
                    ProcessStart.PSI.WindowStyle = ProcessWindowStyle.Normal;
                    ProcessStart.PSI.CreateNoWindow = false;
                    ProcessStart.PSI.UseShellExecute = true;
                    ProcessStart.PSI.RedirectStandardError = false;
                    ProcessStart.PSI.RedirectStandardOutput = false;

                    ProcessStart.Start();
                }
                else
                {
                    throw new Exception("GoToWebSite: Invalid URI");
                }
            }
            catch (Exception ex)
            {
                // Logged under the UI category. The method then returns normally, so callers
                // cannot tell whether the page opened.
                this.Logger.LogError(ex, LogCat.UI);
            }
        }

        /// <summary>
        /// Handles clicks and key presses on launch-item elements. It finds the LaunchActionItem
        /// bound as the DataContext of the source element and starts it through
        /// LaunchTheActionItem. Win32 errors, such as a missing file, are logged and shown in a
        /// message box. Other exceptions are logged as warnings and not rethrown.
        /// </summary>
        public void LaunchActionItem(RoutedEventArgs eventArgs)
        {
            try
            {
                if (eventArgs != null)
                {
                    LaunchActionItem launchActionItem = null;

                    // For key presses only Enter and Space trigger a launch; any other key returns
                    // without logging. A KeyDown event whose arguments are not KeyEventArgs falls
                    // through and is treated like a click.
                    if (eventArgs.RoutedEvent == Keyboard.KeyDownEvent)
                    {
                        KeyEventArgs key = eventArgs as KeyEventArgs;
                        if (key != null)
                        {
                            if (key.Key != Key.Return && key.Key != Key.Space)
                            {
                                return;
                            }
                        }
                    }

                    // The source type must match exactly, so a class derived from TextBlock, Label
                    // or Border is not matched and ends in the unsupported-type warning. A null
                    // Source makes GetType throw, and the general catch logs that as a warning.
                    if (eventArgs.Source.GetType().Equals(typeof(TextBlock)))
                    {
                        TextBlock tb = eventArgs.Source as TextBlock;
                        if (tb != null)
                        {
                            // The as cast leaves launchActionItem null when the element is bound
                            // to something else, so that case also ends in the warning branch.
                            launchActionItem = tb.DataContext as LaunchActionItem;
                        }
                    }
                    else if (eventArgs.Source.GetType().Equals(typeof(Label)))
                    {
                        Label lb = eventArgs.Source as Label;
                        if (lb != null)
                        {
                            launchActionItem = lb.DataContext as LaunchActionItem;
                        }
                    }
                    else if (eventArgs.Source.GetType().Equals(typeof(Border)))
                    {
                        Border bd = eventArgs.Source as Border;
                        if (bd != null)
                        {
                            launchActionItem = bd.DataContext as LaunchActionItem;
                        }
                    }

                    if (launchActionItem != null)
                    {
                        // LaunchTheActionItem runs inside this try, so failures from its process
                        // start are caught by the handlers below.
                        LaunchTheActionItem(launchActionItem);
                    }
                    else
                    {
                        this.Logger.LogWarning("launchActionItem is null.  Unsupported eventArgs.Source.GetType(): " + eventArgs.Source.GetType(), LogCat.UI);
                    }
                }
                else
                {
                    this.Logger.LogWarning("eventArgs is null", LogCat.UI);
                }
            }
            // handle exceptions
            catch (System.ComponentModel.Win32Exception Win32Ex)
            {
                this.Logger.LogError(Win32Ex, LogCat.UI);
                this.Logger.LogError("Verify that the path and file name for the LaunchActionItem specified in InstallerConfig matches the file for this item.", LogCat.UI);
                // Only Win32 errors, such as a failed process start for a missing file, reach the
                // user as an error dialog, shown after both log lines are written.
                System.Windows.MessageBox.Show(Win32Ex.Message + "\r\n" + "Verify that the path and file name for the LaunchActionItem specified in InstallerConfig matches the file for this item.", "Error Launching LaunchActionItem", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            catch (Exception Ex)
            {
                // Any other failure is logged as a warning only, with just the message and no
                // stack trace.
                this.Logger.LogWarning("LaunchActionItem failed due to an exception:  " + Ex.Message, LogCat.UI);
            }
        }
        #region InstallManagerTasks
        //---------------------------------------------------------------------
        /// <summary>
        /// Starts listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void SubscribeToInstMgrSystemChecksEvents()
        {
            // Each Subscribe method attaches the shared status handler plus one or more completion
            // events, all to OnInstMgr_CompleteEvent, which detaches them again when the matching
            // completion arrives. StatusEvent is shared: subscribing two groups at once attaches
            // OnInstMgr_StatusEvent twice, and each status event is handled twice until both
            // groups are removed. Each removal takes away one attachment.
            Logger.LogVerbose("SubscribeToInstMgrSystemChecksEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.SystemChecksComplete += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Stop Listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void UnSubscribeToInstMgrSystemChecksEvents()
        {
            Logger.LogVerbose("UnSubscribeToInstMgrSystemChecksEvents", LogCat.UI, LogVerb.Steps);
            // Mirrors the subscribe method handler for handler. Calling it before resubscribing
            // matters, because a second attach would add the same handlers again and double every
            // update.
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.SystemChecksComplete -= OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Starts listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void SubscribeToInstMgrPrepareToInstallEvents()
        {
            Logger.LogVerbose("SubscribeToInstMgrPrepareToInstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.PrepareToInstallComplete += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Stop Listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void UnSubscribeToInstMgrPrepareToInstallEvents()
        {
            Logger.LogVerbose("UnSubscribeToInstMgrPrepareToInstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.PrepareToInstallComplete -= OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Starts listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void SubscribeToInstMgrDiscoveryProgressEvents()
        {
            Logger.LogVerbose("SubscribeToInstMgrDiscoveryProgressEvents", LogCat.UI, LogVerb.Steps);
            // UpdateCompletionEventInfo calls this again for each fallback search. That works only
            // because OnInstMgr_CompleteEvent has already detached the previous pair.
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.NetworkDeviceDiscoveryComplete += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Stop Listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void UnSubscribeToInstMgrDiscoveryProgressEvents()
        {
            Logger.LogVerbose("UnSubscribeToInstMgrDiscoveryProgressEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.NetworkDeviceDiscoveryComplete -= OnInstMgr_CompleteEvent;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Starts listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void SubscribeToInstMgrInstallEvents()
        {
            Logger.LogVerbose("SubscribeToInstMgrInstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.InstallComplete += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Stop Listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void UnSubscribeToInstMgrInstallEvents()
        {
            Logger.LogVerbose("UnSubscribeToInstMgrInstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.InstallComplete -= OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        public void SubscribeToPnPConnectEvents()
        {
            Logger.LogVerbose("SubscribeToPnPConnectEvents", LogCat.UI, LogVerb.Steps);
            // Both the start and the completion of a PnP connect go to OnInstMgr_CompleteEvent,
            // which tells them apart only by the EventType each one carries.
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.PnPConnectStart += OnInstMgr_CompleteEvent;
            InstallManager.PnPConnectComplete += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        public void UnSubscribeToPnPConnectEvents()
        {
            Logger.LogVerbose("UnSubscribeToPnPConnectEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.PnPConnectStart -= OnInstMgr_CompleteEvent;
            InstallManager.PnPConnectComplete -= OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        public void SubscribeToPnPDisconnectEvents()
        {
            Logger.LogVerbose("SubscribeToPnPDisconnectEvents", LogCat.UI, LogVerb.Steps);
            // Disconnect notifications also arrive as completion events. UpdateCompletionEventInfo
            // removes the printer when the connection state expects a disconnect.
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.PnPDisconnect += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        public void UnSubscribeToPnPDisconnectEvents()
        {
            Logger.LogVerbose("UnSubscribeToPnPDisconnectEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.PnPDisconnect -= OnInstMgr_CompleteEvent;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Starts listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void SubscribeToInstMgrUninstallEvents()
        {
            Logger.LogVerbose("SubscribeToInstMgrUninstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.UninstallComplete += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Stop Listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void UnSubscribeToInstMgrUninstallEvents()
        {
            Logger.LogVerbose("UnSubscribeToInstMgrUninstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.UninstallComplete -= OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Starts listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void SubscribeToPostInstallEvents()
        {
            Logger.LogVerbose("SubscribeToPostInstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.PostInstallComplete += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Stop Listening for the specific event
        /// </summary>
        //---------------------------------------------------------------------
        public void UnSubscribeToPostInstallEvents()
        {
            Logger.LogVerbose("UnSubscribeToPostInstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.PostInstallComplete -= OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Starts listening for wsow complete
        /// </summary>
        //---------------------------------------------------------------------
        public void SubscribeToInstMgrWsowEvents()
        {
            Logger.LogVerbose("SubscribeToInstMgrInstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent += OnInstMgr_StatusEvent;
            InstallManager.WsowComplete += OnInstMgr_CompleteEvent;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Stop Listening for WSOW complete
        /// </summary>
        //---------------------------------------------------------------------
        public void UnSubscribeToInstMgrWsowEvents()
        {
            Logger.LogVerbose("UnSubscribeToInstMgrInstallEvents", LogCat.UI, LogVerb.Steps);
            InstallManager.StatusEvent -= OnInstMgr_StatusEvent;
            InstallManager.WsowComplete -= OnInstMgr_CompleteEvent;
        }

        //---------------------------------------------------------------------
        public void UnSubscribeAllForCancel()
        {
            // Cancelling first stops PnP listening in the install manager, then calls all nine
            // unsubscribe methods regardless of which groups were subscribed. After that no late
            // status or completion event reaches this page's handlers.
            Logger.LogVerbose("UnSubscribeAllForCancel - We're canceling so stop listening to events", LogCat.UI, LogVerb.Steps);

            // calling this here because it doesn't have a method called during installer mode & it needs called in both cancel spots, better to call it here once with them**
            InstallManager.StopListeningForPnPEvents();

            UnSubscribeToInstMgrSystemChecksEvents();
            UnSubscribeToInstMgrPrepareToInstallEvents();
            UnSubscribeToInstMgrDiscoveryProgressEvents();
            UnSubscribeToInstMgrInstallEvents();
            UnSubscribeToPnPConnectEvents();
            UnSubscribeToPnPDisconnectEvents();
            UnSubscribeToInstMgrUninstallEvents();
            UnSubscribeToPostInstallEvents();
            UnSubscribeToInstMgrWsowEvents();
        }
        #endregion
        #region event delegates
        //---------------------------------------------------------------------
        /// <summary>
        /// UpdateStatusEventInfo()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        //---------------------------------------------------------------------
        private void OnInstMgr_StatusEvent(object sender, EventArgs eArgs)
        {
            // The arguments must be StatusEventData. Any other type throws InvalidCastException
            // back into the code that raised the event, before the count or the update runs.
            StatusEventData eventData = (StatusEventData)eArgs;
            m_eventCount++; // logging this info

            // update UI progress percentage based on passed updated status event
            UpdateStatusEventInfo(eventData, false);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// UpdateCompletionEventInfo()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        //---------------------------------------------------------------------
        private void OnInstMgr_CompleteEvent(object sender, EventArgs eArgs)
        {
            // The arguments must be CompletionEventData; the cast throws otherwise, before
            // anything is counted or logged.
            CompletionEventData eventData = (CompletionEventData)eArgs;
            m_eventCount++; // logging this info
            Logger.LogVerbose("EventType: " + eventData.EventType + " - EventStatus: " + eventData.Status, LogCat.UI, LogVerb.Steps);

            // unsubscribe & update UI progress percentage based on passed updated completion event
            switch (eventData.EventType)
            {
                // Handlers are detached before UpdateCompletionEventInfo runs. This matters for
                // discovery: the update may start a fallback search and resubscribe, and detaching
                // afterwards would remove that new subscription, so the page would never hear the
                // next result.
                case StatusEventType.ScanningSystemForCompatibility:
                    UnSubscribeToInstMgrSystemChecksEvents();
                    break;

                case StatusEventType.PreparingToInstallInProgress:
                    UnSubscribeToInstMgrPrepareToInstallEvents();
                    break;

                // A finished device connection detaches both the connect and the disconnect
                // groups, so a page that had subscribed to both also stops hearing disconnects.
                case StatusEventType.PnPDeviceConnectionInProgress:
                    UnSubscribeToPnPConnectEvents();
                    UnSubscribeToPnPDisconnectEvents();
                    break;

                case StatusEventType.NetworkDeviceDiscoveryInProgress:
                    UnSubscribeToInstMgrDiscoveryProgressEvents();
                    break;
                
                // Handled only here; UpdateCompletionEventInfo has no case for it. On the
                // connection choice page a detected device forces the USB connection type and
                // signals MoveToDirectConnect. Elsewhere it signals DisableBack and DisableNext.
                // No handlers are detached, so the completion of the connection still arrives
                // afterwards.
                case StatusEventType.PnPConnectInProgress:
                    if (PageName.Equals("ConnectionChoicePage"))
                    {
                        InstallManager.ConnectionSelection = DeviceConnectionType.USB;
                        RaisePropertyChanged("MoveToDirectConnect");
                    }
                    else
                    {
                        RaisePropertyChanged("DisableBack");
                        RaisePropertyChanged("DisableNext");
                    }
                    DeviceConnectionDetected = true;
                    RaisePropertyChanged("NoSkipConnectUSB");
                    RaisePropertyChanged("DeviceConnectionDetected");                    
                    break;

                // Nothing is detached here. The removal methods called from
                // UpdateCompletionEventInfo detach the disconnect group themselves.
                case StatusEventType.PnPDeviceDisconnectInProgress:
                    break;

                case StatusEventType.InstallInProgress:
                    UnSubscribeToInstMgrInstallEvents();
                    break;

                case StatusEventType.UninstallInProgress:
                    UnSubscribeToInstMgrUninstallEvents();
                    break;

                case StatusEventType.PerformingPostInstallTasks:
                    UnSubscribeToPostInstallEvents();
                    break;
            }
            // Every completion reaches this update after the switch, including event types with no
            // case above, which detach nothing.
            UpdateCompletionEventInfo(eventData, true);
        }
        #endregion
        #region Update methods
        //---------------------------------------------------------------------
        /// <summary>
        /// goal is to update status bars & progress status based on certain event criteria
        /// </summary>
        /// <param name="eventData"></param>
        /// <param name="invoked"></param>
        //---------------------------------------------------------------------
        private void UpdateStatusEventInfo(StatusEventData eventData, bool invoked)
        {
            // Only the percentage changes here. Page transitions wait for completion events.
            try
            {
                switch (eventData.EventType)
                {
                    case StatusEventType.ScanningSystemForCompatibility:
                        // For the main phases the percentage comes from the install manager's own
                        // counter, not from the event data, so the event only says which counter
                        // to read.
                        SetCurrentPercentage(InstallManager.SystemChecksPercentComplete);
                        break;

                    case StatusEventType.PreparingToInstallInProgress:
                        SetCurrentPercentage(InstallManager.PrepareToInstallPercentComplete);
                        break;

                    case StatusEventType.PnPDeviceConnectionInProgress:
                        SetCurrentPercentage(InstallManager.PnPPercentComplete);
                        break;

                    case StatusEventType.PnPDeviceDisconnectInProgress:
                        // Step-based phases compute the percentage from the event. Multiplying by
                        // 100 before the integer division keeps precision: step 3 of 4 gives 300 /
                        // 4 = 75, whereas 3 / 4 * 100 would give 0. A NumberOfSteps of zero throws
                        // DivideByZeroException, which the catch below logs, and the percentage
                        // stays unchanged.
                        SetCurrentPercentage((100 * eventData.CurrentStep / eventData.NumberOfSteps));
                        break;

                    case StatusEventType.NetworkDeviceDiscoveryInProgress:
                        // Max out at 95 in the event of issue
                        int discoveryPercentComplete = InstallManager.NetworkDeviceDiscoveryPercentComplete;                        
                        // Values above 95 are clamped, so the bar stays below the 98 that the
                        // discovery completion sets. A reported 97 shows as 95, and 40 shows as
                        // 40.
                        if (discoveryPercentComplete <= 95)
                        {
                            CurrentPercentage = discoveryPercentComplete;
                        }
                        else
                        {
                            CurrentPercentage = 95;                           
                        }
                        // Both branches write through the plain setter, so the notification is
                        // raised here by hand.
                        RaisePropertyChanged("CurrentPercentage");
                        break;

                    case StatusEventType.ClearingPrinterQueuesInProgress:
                        SetCurrentPercentage((100 * eventData.CurrentStep / eventData.NumberOfSteps));
                        break;

                    case StatusEventType.InstallingPrintQueuesInProgress:
                    case StatusEventType.ConfiguringPrintQueuesInProgress:
                        SetCurrentPercentage((100 * eventData.CurrentStep / eventData.NumberOfSteps));
                        break;

                    case StatusEventType.InstallInProgress:
                        SetCurrentPercentage(InstallManager.InstallPercentComplete);
                        break;

                    case StatusEventType.UninstallInProgress:
                        SetCurrentPercentage(InstallManager.UninstallPercentComplete);
                        break;

                    case StatusEventType.PerformingPostInstallTasks:
                        Logger.LogVerbose("PostInstall Event status updated ", LogCat.UI, LogVerb.Steps);
                        break;
                }
                // A status update can already carry an error status. CheckForUserError may then
                // send ErrorPage or UserWarning while the task is still reporting progress.
                if (CheckForUserError(eventData.CurrentStatus))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a zero-step division, is logged with its message only and
                // not rethrown, so it does not propagate to the code that raised the status event.
                Logger.LogError("U/I UpdateStatusEventInfo Exception: " + ex.Message, LogCat.UI);
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// goal is to move the pages on based on the completion event
        /// </summary>
        /// <param name="eventData"></param>
        /// <param name="invoked"></param>
        //---------------------------------------------------------------------
        private void UpdateCompletionEventInfo(CompletionEventData eventData, bool invoked)
        {
            try
            {
                Logger.LogVerbose("EventType: " + eventData.EventType + " - EventStatus: " + eventData.Status, LogCat.UI, LogVerb.Steps);

                // A cancelled task stops here, before the event-type switch. No next page is
                // chosen and no expiry notification is raised. The percentage is set to 100
                // through the plain setter, without a notification.
                if (eventData.Status == ReturnStatusType.Cancelled)
                {
                    // Don't move forward and don't update any text since we've been canceled
                    CurrentPercentage = 100;
                    return;
                }

                switch (eventData.EventType)
                {
                    case StatusEventType.ScanningSystemForCompatibility:
                        // update percentage indicator
                        CurrentPercentage = 100;
                        // The page moves on through SystemChecksExpired only when
                        // CheckForUserError returns false. Otherwise CheckForUserError has already
                        // raised ErrorPage or UserWarning. The prepare, install, uninstall and
                        // post-install cases follow the same pattern.
                        if (!CheckForUserError(eventData.Status))
                        {
                            RaisePropertyChanged("SystemChecksExpired");
                        }
                        break;

                    case StatusEventType.PreparingToInstallInProgress:
                        // update percentage indicator
                        CurrentPercentage = 100;
                        SetCurrentPercentage(100);
                        // The in-progress flag is cleared and announced before the error check, so
                        // it is false even when an error page follows.
                        IsPrepareToInstallInProgress = false;
                        RaisePropertyChanged("IsPrepareToInstallInProgress");
                        if (!CheckForUserError(eventData.Status))
                        {
                            RaisePropertyChanged("PreparingToInstallExpired");
                        }
                        break;

                    case StatusEventType.PnPDeviceConnectionInProgress:
                        SetCurrentPercentage(100);
                        if (!CheckForUserError(eventData.Status))
                        {
                            DeviceConnectionCompleteSuccess = true;
                            RaisePropertyChanged("DeviceConnectionCompleteSuccess");
                            // The two-second sleep sits between announcing success and asking the
                            // page to auto-continue. It blocks whichever thread raised the
                            // completion event for that time.
                            Thread.Sleep(2000);
                            RaisePropertyChanged("PnPCompleteAutoContinue");
                        }
                        else
                        {
                            // Failure only sets the flag, without a notification.
                            // CheckForUserError returned true, so it has already requested the
                            // error or warning page.
                            DeviceConnectionFailure = true;
                        }
                        break;

                    case StatusEventType.PnPDeviceDisconnectInProgress:
                        // A disconnect removes a printer only when the connection state expects a
                        // PnP disconnect. A USBSOW state selects the USBSOW removal, and any other
                        // state selects the Smart Install removal. Both are guarded by
                        // DeviceDisconnected, so a repeated disconnect event does nothing. Without
                        // that expectation the status is only checked for user errors.
                        if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.ExpectedStatePnPDeviceDisconnectInProgress))
                        {
                            // Wireless Connections
                            if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.USBSOW))
                            {
                                RemoveUSBSSOWPrinter();
                            }
                            // Smart Install Connections
                            else
                            {
                                RemoveSmartInstallPrinter();
                            }
                        }
                        else
                        {
                            CheckForUserError(eventData.Status);
                        }
                        break;

                    case StatusEventType.NetworkDeviceDiscoveryInProgress:
                        // Both finished-with-error statuses, including a failure, send the page
                        // back to ConnectionChoicePage with a warning. If the install manager has
                        // no user error yet, StartDeviceDiscoveryError is set so the warning page
                        // has something to show.
                        if (eventData.Status == ReturnStatusType.FinishedFailError || eventData.Status == ReturnStatusType.FinishedSuccessError)
                        {
                            Logger.LogInfo("Saw FinishedFailError, Setting NextPage to Connection Choice", LogCat.UI);
                            SetCurrentPercentage(98);
                            NextPage = "ConnectionChoicePage";
                            if (!InstallManager.IsUserErrorPresent)
                            {
                                Logger.LogInfo("Did not see a Error already set, setting to StartDeviceDiscoveryError", LogCat.UI);
                                InstallManager.SetUserError(UserError.StartDeviceDiscoveryError);
                            }
                            IsErrorUserWarning = true;
                            // This path always raises UserWarning, even for FinishedFailError,
                            // unlike CheckForUserError, which raises ErrorPage for that status.
                            RaisePropertyChanged("UserWarning");
                        }
                        else
                        {
                            // Successful discovery sets 98 percent first; a fallback search below
                            // then resets it to 0.
                            List<Installer_NetworkPrinter> printers = InstallManager.GetDiscoveredNetworkDevices();
                            string errorPageToRaise = string.Empty;

                            SetCurrentPercentage(98);

                            // If this is a reconfigure of the wireless scenario
                            if (InstallManager.ConnectionState.CheckState(ConnectionStatusType.ExpectedStateNetwork))
                            {
                                // On a reconfiguration, exactly one found device is taken as the
                                // device to install, and the page proceeds to DisconnectUSBPage.
                                // Zero devices and several devices both fall through to the checks
                                // below.
                                if (printers.Count == 1)
                                {
                                    Logger.LogVerbose("IM.DiscoverySelection: HardwareAddress : " + InstallManager.DiscoverySelection.HardwareAddress, LogCat.UI, LogVerb.Steps);
                                    InstallManager.NetworkDeviceToInstall = printers[0];
                                    Logger.LogVerbose("IM.NetworkDeviceToInstall: HardwareAddress : " + InstallManager.NetworkDeviceToInstall.HardwareAddress, LogCat.UI, LogVerb.Steps);
                                    // With one printer the selection's discovery type is left as
                                    // it was.
                                    NextPage = "DisconnectUSBPage";                                    
                                    errorPageToRaise = "DiscoveryProgressExpired";
                                }
                                else
                                {
                                    Logger.LogVerbose(printers.Count + " Devices found", LogCat.UI, LogVerb.Steps);
                                    // If the last discovery was stopped or no selection exists,
                                    // searching ends on NetworkPrintersNotFoundPage.
                                    if (InstallManager.LastDeviceDiscoveryStopped || InstallManager.DiscoverySelection.IsNull())
                                    {
                                        NextPage = "NetworkPrintersNotFoundPage";
                                        errorPageToRaise = "DiscoveryProgressExpired";
                                    }
                                    else
                                    {
                                        // Fallback order for an unsuccessful search: Hardware
                                        // retries by IPv4 address; IPv4 retries by IPv6 when a
                                        // usable IPv6 address exists, otherwise by host name; IPv6
                                        // retries by host name. Each retry resets progress to 0,
                                        // resubscribes and starts a new discovery.
                                        // errorPageToRaise stays empty, so the page waits for the
                                        // next completion. A host-name search ends the chain on
                                        // NetworkPrintersNotFoundPage.
                                        switch (InstallManager.DiscoverySelection.DiscoverySelectionType)
                                        {
                                            case DeviceDiscoveryType.Hardware:
                                                InstallManager.DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.IPv4Address;
                                                Logger.LogVerbose("No Devices found, setting DeviceDiscoveryType to " + InstallManager.DiscoverySelection.DiscoverySelectionType, LogCat.UI, LogVerb.Steps);
                                                SetCurrentPercentage(0);
                                                // Resubscribing is required because
                                                // OnInstMgr_CompleteEvent detached the discovery
                                                // handlers before this update ran. Without it the
                                                // result of the new search would never arrive.
                                                SubscribeToInstMgrDiscoveryProgressEvents();
                                                InstallManager.StartNetworkDeviceDiscovery(InstallManager.NetworkModelFilter, InstallManager.DiscoverySelection.IPv4Address, InstallManager.DiscoverySelection.DiscoverySelectionType);
                                                break;

                                            case DeviceDiscoveryType.IPv4Address:
                                                // If we have a non-linklocal IPv6, DISCOVER!
                                                if (IsIPv6Available(InstallManager.DiscoverySelection.IPv6Address))
                                                {
                                                    InstallManager.DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.IPv6Address;
                                                    SetCurrentPercentage(0);
                                                    SubscribeToInstMgrDiscoveryProgressEvents();
                                                    InstallManager.StartNetworkDeviceDiscovery(InstallManager.NetworkModelFilter, InstallManager.DiscoverySelection.IPv6Address, InstallManager.DiscoverySelection.DiscoverySelectionType);
                                                }
                                                // If we don't have a valid IPv6, go check the hostname
                                                else
                                                {
                                                    InstallManager.DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.Hostname;
                                                    SetCurrentPercentage(0);
                                                    SubscribeToInstMgrDiscoveryProgressEvents();
                                                    InstallManager.StartNetworkDeviceDiscovery(InstallManager.NetworkModelFilter, InstallManager.DiscoverySelection.HostName, InstallManager.DiscoverySelection.DiscoverySelectionType);
                                                }

                                                Logger.LogVerbose("No Devices found, setting DeviceDiscoveryType to " + InstallManager.DiscoverySelection.DiscoverySelectionType, LogCat.UI, LogVerb.Steps);
                                                break;

                                            case DeviceDiscoveryType.IPv6Address:
                                                InstallManager.DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.Hostname;
                                                Logger.LogVerbose("No Devices found, setting DeviceDiscoveryType to " + InstallManager.DiscoverySelection.DiscoverySelectionType, LogCat.UI, LogVerb.Steps);
                                                SetCurrentPercentage(0);
                                                SubscribeToInstMgrDiscoveryProgressEvents();
                                                InstallManager.StartNetworkDeviceDiscovery(InstallManager.NetworkModelFilter, InstallManager.DiscoverySelection.HostName, InstallManager.DiscoverySelection.DiscoverySelectionType);
                                                break;

                                            case DeviceDiscoveryType.Hostname:
                                                // If we have a non linklocal IPv4
                                                if (IsIPv4Available(InstallManager.DiscoverySelection.IPv4Address))
                                                {
                                                    // After a host-name search the type is set for the
                                                    // next attempt: Hardware when an IPv4 address is
                                                    // usable, IPv4 otherwise. No new search is started
                                                    // here.
                                                    InstallManager.DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.Hardware;
                                                }
                                                else
                                                {
                                                    InstallManager.DiscoverySelection.DiscoverySelectionType = DeviceDiscoveryType.IPv4Address;
                                                }
                                                Logger.LogVerbose("No Devices found, setting DeviceDiscoveryType to " + InstallManager.DiscoverySelection.DiscoverySelectionType, LogCat.UI, LogVerb.Steps);
                                                NextPage = "NetworkPrintersNotFoundPage";
                                                errorPageToRaise = "DiscoveryProgressExpired";
                                                break;

                                            default:
                                                // Any other selection type also ends on
                                                // NetworkPrintersNotFoundPage, without a retry.
                                                NextPage = "NetworkPrintersNotFoundPage";
                                                errorPageToRaise = "DiscoveryProgressExpired";
                                                break;
                                        } // end - switch (IM.DiscoverySelection.DiscoverySelectionType)
                                    } // end - else 
                                } // end - else
                            } // end - if (IM.ConnectionState.CheckState(ConnectionStatusType.ExpectedStateNetwork))                            
                            else
                            {
                                // This is a brand new install, so check for a device IF wireless is selected.
                                //      If USB only is selected it's already within Expected state, so this doesn't get checked

                                // check for wireless selection
                                if (InstallManager.ConnectionSelection == DeviceConnectionType.Network)
                                {
                                    // For a new install with the network connection chosen, the
                                    // state is switched to Network and USBSOWExpectedInstall is
                                    // added. This happens whether or not printers were found.
                                    Logger.LogVerbose("wireless path, so set USBSOW & USBSOWConfiguringProduct", LogCat.UI, LogVerb.Steps);
                                    // take down expectation to prevent PnP process and force the online process                            
                                    InstallManager.ConnectionState.SetState(ConnectionStatusType.Network);

                                    // set the expectations that we try to hit for USBSOW install                            
                                    InstallManager.ConnectionState.AddState(ConnectionStatusType.USBSOWExpectedInstall);
                                }

                                // discovery results                           
                                if (printers.Count == 0)
                                {
                                    // check for wireless selection
                                    if (InstallManager.ConnectionSelection == DeviceConnectionType.Network)
                                    {
                                        // With no printers on the network path,
                                        // DetermineNextWirelessPage chooses between the WSOW wait
                                        // page and DirectConnectPage. Any found printer, on either
                                        // connection type, leads to NetworkPrintersFoundPage.
                                        NextPage = DetermineNextWirelessPage();
                                    }
                                    else
                                    {
                                        NextPage = "NetworkPrintersNotFoundPage";
                                    }
                                }
                                else
                                {
                                    NextPage = "NetworkPrintersFoundPage";
                                }
                                // A new install always raises DiscoveryProgressExpired, so this
                                // path never waits for another search.
                                errorPageToRaise = "DiscoveryProgressExpired";
                            } // end - else

                            // An empty name means a fallback search is running, so no page
                            // transition is signalled yet.
                            if (errorPageToRaise != string.Empty)
                            {
                                Logger.LogVerbose("Raising a PropertyChanged Event: " + errorPageToRaise, LogCat.UI, LogVerb.Steps);
                                Logger.LogVerbose("NextPage has been set. " + NextPage, LogCat.UI, LogVerb.Steps);
                                RaisePropertyChanged(errorPageToRaise);
                            }
                            else
                            {
                                Logger.LogVerbose("Not raising a PropertyChanged Event", LogCat.UI, LogVerb.Steps);
                            }
                        }
                        break; // end - case StatusEventType.NetworkDeviceDiscovery

                    case StatusEventType.InstallInProgress:
                        // update percentage indicator
                        CurrentPercentage = 100;
                        if (!CheckForUserError(eventData.Status))
                        {
                            RaisePropertyChanged("PleaseWaitExpired");                            
                        }
                        break;

                    case StatusEventType.UninstallInProgress:
                        // update percentage indicator
                        CurrentPercentage = 100;
                        if (!CheckForUserError(eventData.Status))
                        {
                            // After a clean uninstall, the percentage and the live
                            // IsUninstallComplete value are announced. With a user error, neither
                            // is raised.
                            RaisePropertyChanged("CurrentPercentage");
                            RaisePropertyChanged("IsUninstallComplete");
                        }
                        break;

                    case StatusEventType.PerformingPostInstallTasks:
                        // update percentage indicator
                        CurrentPercentage = 100;
                        if (!CheckForUserError(eventData.Status))
                        {
                            RaisePropertyChanged("PostInstallComplete");
                        }
                        break;
                }
            }
            catch (System.Management.ManagementException Exception)
            {
                // Management exceptions are logged and rethrown to the code that raised the
                // completion event. Every other exception is logged, with its message and then in
                // full, and swallowed.
                Logger.LogError("U/I UpdateCompletionEventInfo caught management exception, throwing" + Exception.Message, LogCat.UI);
                throw;
            }
            catch (Exception ex)
            {
                Logger.LogError("U/I UpdateCompletionEventInfo Exception: " + ex.Message, LogCat.UI);
                Logger.LogError(ex, LogCat.UI);
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Raises events to display user wanring or error pages if they're encountered
        /// </summary>
        /// <param name="Status"></param>
        /// <returns>bool</returns>
        //---------------------------------------------------------------------
        private bool CheckForUserError(ReturnStatusType Status)
        {
            // FinishedFailError with a recorded user error requests ErrorPage with the warning
            // flag off. FinishedSuccessError with a recorded user error requests UserWarning with
            // the flag on. Either returns true, so the caller does not signal its normal next
            // page. Any other status, or an error status with no user error recorded, returns
            // false and the page continues.
            if (Status == ReturnStatusType.FinishedFailError)
            {
                Logger.LogVerbose("Checking for User Error:  - EventStatus: " + Status, LogCat.UI, LogVerb.Steps);
                if (InstallManager.IsUserErrorPresent)
                {
                    IsErrorUserWarning = false;
                    RaisePropertyChanged("ErrorPage");
                    Logger.LogVerbose("User Error is present", LogCat.UI, LogVerb.Steps);
                    return true;
                }
            }

            if (Status == ReturnStatusType.FinishedSuccessError)
            {
                Logger.LogVerbose("Checking for User Error:  - EventStatus: " + Status, LogCat.UI, LogVerb.Steps);
                if (InstallManager.IsUserErrorPresent)
                {
                    IsErrorUserWarning = true;
                    RaisePropertyChanged("UserWarning");
                    Logger.LogVerbose("User Error is present", LogCat.UI, LogVerb.Steps);
                    return true;
                }
            }
            Logger.LogVerbose(">>> User Error is NOT present - Continuing Normally", LogCat.UI, LogVerb.Steps);
            return false;
        }
        #endregion
        #region common methods 
        //---------------------------------------------------------------------
        public virtual void OnPageLoad()
        {
            Logger.LogVerbose("]]] Entered Page: " + PageName, LogCat.UI, LogVerb.Steps);
            // The two flow flags are refreshed from the install manager each time a page is
            // entered. An override that skips this base method leaves them stale and skips the
            // entry log.
            ShowConnectionFlow = InstallManager.HasConnections;
            ShowUSBOnlyFlow = InstallManager.HasOnlyUSBConnection;
        }
        //---------------------------------------------------------------------
        public virtual void OnPageExit()
        {
            Logger.LogVerbose("]]] Exiting Page: " + PageName, LogCat.UI, LogVerb.Steps);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Remove our USBSOW printer.
        /// </summary>
        //---------------------------------------------------------------------
        public void RemoveUSBSSOWPrinter()
        {            
            // Protect against the second disconnect event
            if (DeviceDisconnected)
            {
                return;
            }
            // The flag is set first, so any later call returns at the guard. The disconnect
            // handlers are detached next, so no further disconnect events reach this page.
            DeviceDisconnected = true;
            UnSubscribeToPnPDisconnectEvents();
            RaisePropertyChanged("DeviceDisconnected");

            // Progress restarts at 1 for the removal, and PnPDisconnectAutoContinue is raised only
            // after the install manager's removal call returns.
            SetCurrentPercentage(1);
            InstallManager.UninstallUSBSOWPrintQueue();
            RaisePropertyChanged("PnPDisconnectAutoContinue");
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Remove a SmartInstall printer.
        /// </summary>        
        //---------------------------------------------------------------------
        protected void RemoveSmartInstallPrinter()
        {
            if (DeviceDisconnected)
            {
                return;
            }
            DeviceDisconnected = true;
            UnSubscribeToPnPDisconnectEvents();
            // Same sequence as the USBSOW removal. The expression overload takes the names
            // DeviceDisconnected and CurrentPercentage from the lambdas, which has the same effect
            // as raising those names as strings.
            this.RaisePropertyChanged(this, (CSIPageViewModelBase p) => p.DeviceDisconnected);
            this.CurrentPercentage = 1;
            this.RaisePropertyChanged(this, (CSIPageViewModelBase p) => p.CurrentPercentage);
            InstallManager.DisconnectSmartInstallDevice();
            RaisePropertyChanged("PnPDisconnectAutoContinue");
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ipv4Address"></param>
        //---------------------------------------------------------------------
        protected bool IsIPv4Available(string ipv4Address)
        {
            // True only when the install manager reports IPv4 available and the address is
            // non-empty. The address value itself is not checked further.
            return InstallManager.IsIPv4Available && !string.IsNullOrEmpty(ipv4Address);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ipv6Address"></param>
        //---------------------------------------------------------------------
        protected bool IsIPv6Available(string ipv6Address)
        {
            // An address starting with FE80 in any letter case is rejected, so a value beginning
            // with fe80 returns false even when IPv6 is available. A null or empty address returns
            // false before ToUpperInvariant would be called on it.
            if (InstallManager.IsIPv6Available && (!string.IsNullOrEmpty(ipv6Address)) && (!ipv6Address.ToUpperInvariant().StartsWith("FE80")))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //---------------------------------------------------------------------
        protected void IncrementCurrentPercentage(int increment)
        {
            // Adds without an upper bound, so repeated increments can pass 100; 95 plus 10 gives
            // 105.
            CurrentPercentage += increment;
            RaisePropertyChanged("CurrentPercentage");
        }
        //---------------------------------------------------------------------
        protected void SetCurrentPercentage(int newPercentage)
        {
            // Takes any integer as given and always raises CurrentPercentage, even when the value
            // has not changed.
            CurrentPercentage = newPercentage;
            RaisePropertyChanged("CurrentPercentage");
        }

        /// <summary>
        /// Determines the state of the next wireless page.
        /// </summary>
        /// <returns>String.</returns>
        protected string DetermineNextWirelessPage()
        {
            // PleaseWaitWsowPage is returned only when WSOW is supported, has not been tried yet,
            // credential gathering is allowed and no Smart Install device is connected. Failing
            // any one of these gives DirectConnectPage.
            if (InstallManager.IsWsowSupported)
            {
                if (InstallManager.AlreadyTriedWsow == false)
                {
                    if (InstallManager.AllowWirelessCredentialGathering)
                    {
                        if (!InstallManager.IsSmartInstallDeviceConnected(false))
                        {
                            return "PleaseWaitWsowPage";
                        }
                    }
                }
            }
            return "DirectConnectPage";
        }
        /// <summary>
        /// Launch the action item.
        /// </summary>
        /// <param name="launchActionItem">The launch action item that was clicked.</param>
        protected void LaunchTheActionItem(LaunchActionItem launchActionItem)
        {
            string url = null;

            // URL items launch their address and File items their file name. File_OEM, and any
            // type not listed, leaves url null and falls through to the command path, command and
            // options.
            switch (launchActionItem.ActionType)
            {
                case LaunchActionItemType.URL:
                    url = launchActionItem.URL;
                    break;

                case LaunchActionItemType.File:
                    url = launchActionItem.FileName;
                    break;

                case LaunchActionItemType.File_OEM:
                    break;
            }

            if (url.IsNotNull())
            {
                string arguments = string.Empty;
                Logger.LogVerbose("Launching: " + url, LogCat.UI, LogVerb.Steps);
                // Setup runs before the PSI settings below, so those settings apply to whichever
                // target was set up, whether an address, a file or a command.
                ProcessStart.Setup(url, arguments);
            }
            else
            {
                if (Logger != null)
                {
                    // Only this log call checks Logger for null. The log text joins path and
                    // command with a backslash, while the launch itself gets the three parts
                    // separately.
                    Logger.LogVerbose("Launching: " + (launchActionItem.CommandPath ?? string.Empty) + "\\" + launchActionItem.Command
                        + " " + (launchActionItem.CommandOptions ?? string.Empty), LogCat.UI, LogVerb.Steps);
                }
                ProcessStart.Setup(launchActionItem.CommandPath, launchActionItem.Command, launchActionItem.CommandOptions);
            }
            ProcessStart.PSI.WindowStyle = ProcessWindowStyle.Normal;
            ProcessStart.PSI.CreateNoWindow = false;
            ProcessStart.PSI.UseShellExecute = true;
            ProcessStart.PSI.RedirectStandardError = false;
            ProcessStart.PSI.RedirectStandardOutput = false;

            // No exception is caught here. When reached through LaunchActionItem, a failure
            // propagates there, is logged, and for Win32 errors is shown in a dialog.
            ProcessStart.Start();     
        }

        #endregion


        #endregion
        #region data members
        /// <summary>
        /// Backing field for Logger; it stays null until the property is assigned.
        /// </summary>
        private IXVEVO.CommonTools.CSI.ILogger mLogger = null;
        #endregion
    }
}
