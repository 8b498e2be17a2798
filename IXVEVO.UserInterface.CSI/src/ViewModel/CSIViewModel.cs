/*
 * Drives the installer wizard: it builds one view model for each concrete CSIPageViewModelBase
 * subclass through the service locator, gives each the installer's services, and keys them by
 * PageName. ShowPage copies the wizard-wide flags onto a page, makes it current, records it in the
 * history and loads it, while the Next, Back and Cancel commands turn the page's
 * ButtonFunctionType into a move, a cancel or a close. Pages signal by raising PropertyChanged
 * with a signal name, which is handled on the dispatcher captured in the constructor, so the host
 * must be built on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using CommonServiceLocator;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;
using IXVEVO.UserInterface.CSI.Localization;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// The wizard host (the DataContext of CSIView). It creates every page view model, hands it
    /// the installer's services, shows one page at a time (CurrentPage, shown through the page's
    /// DataTemplate), moves between pages on the buttons and on the signals the pages raise
    /// through PropertyChanged, and closes the wizard at the end.
    /// </summary>
    public class CSIViewModel : INotifyPropertyChanged
    {
        #region Private Members

        private readonly ILogger m_logger;
        private readonly IInstallManager m_installManager;
        private readonly IInstallerParams m_installerParams;
        private readonly IServiceLocator m_serviceLocator;
        private readonly IProcessStart m_processStart;
        private readonly Dispatcher m_dispatcher;
        /// <summary>
        /// Keyed by each page's PageName; a second type with the same PageName would replace the
        /// first, and ShowPage throws KeyNotFoundException for a name no page has.
        /// </summary>
        private readonly Dictionary<string, CSIPageViewModelBase> m_pages = new Dictionary<string, CSIPageViewModelBase>();
        /// <summary>
        /// Every ShowPage pushes and nothing pops, so newest comes first: after WelcomePage then
        /// AgreeToInstallPage, ElementAt(1) is WelcomePage. A Back move also pushes.
        /// </summary>
        private readonly Stack<string> m_history = new Stack<string>();

        /// <summary>
        /// Null only until the constructor's ShowPage; the command lambdas and the button
        /// properties dereference it without a check.
        /// </summary>
        private CSIPageViewModelBase m_currentPage;
        private bool m_acceptEULA;
        /// <summary>
        /// Wizard-wide flags that signals set and ShowPage copies onto each page; of these, only
        /// m_isSkipConnectUSB is ever set back to false here.
        /// </summary>
        private bool m_isUninstall;
        private bool m_isConnectAnother;
        private bool m_isReconfigWireless;
        private bool m_isCancelInstall;
        private bool m_isRebootNeeded;
        private bool m_isSkipConnectUSB;
        private string m_overlayText;
        private bool m_showWirelessCredentialOverlay;
        private NavigationPageItem m_selectedNavigationPage;

        #endregion

        public CSIViewModel(ILogger logger, IInstallManager installManager, IInstallerParams installerParams,
                            IServiceLocator serviceLocator, IProcessStart processStart)
        {
            m_logger = logger;
            m_installManager = installManager;
            m_installerParams = installerParams;
            m_serviceLocator = serviceLocator;
            m_processStart = processStart;
            // Captures the constructing thread's dispatcher; OnUiThread later posts page signals
            // and ActionInvoker notifications to it.
            m_dispatcher = Dispatcher.CurrentDispatcher;

            // The lambdas read m_currentPage when they run, so these three commands serve every
            // page; their enabled state changes only when RefreshButtons refreshes them.
            NextCommand = new DelegateCommand(() => Act(m_currentPage.NextButtonFunction), () => CanPress(m_currentPage.HasNextEnabled));
            BackCommand = new DelegateCommand(() => Act(m_currentPage.BackButtonFunction), () => CanPress(m_currentPage.HasBackEnabled));
            CancelCommand = new DelegateCommand(() => Act(m_currentPage.CancelButtonFunction), () => CanPress(m_currentPage.HasCancelEnabled));
            // Install skips Act and goes straight to GoNext, so the page must still pass IsValid;
            // it is enabled only once the license is accepted.
            InstallCommand = new DelegateCommand(GoNext, () => CanPress(m_acceptEULA));
            // ActionInvoker raises this from its worker thread when a blocking action ends, so the
            // refresh is marshalled to the UI thread.
            ActionInvoker.InteractionBlockedChanged += (s, e) => OnUiThread(RefreshButtons);

            foreach (Type type in typeof(CSIPageViewModelBase).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(CSIPageViewModelBase)) && !t.IsAbstract))
            {
                // Each page is created once and reused whenever it is shown again, so it keeps its
                // state between visits.
                CSIPageViewModelBase page = (CSIPageViewModelBase)m_serviceLocator.GetInstance(type);
                page.InstallManager = m_installManager;
                page.Logger = m_logger;
                page.InstallerParams = m_installerParams;
                page.ProcessStart = m_processStart;
                page.ServiceLocator = m_serviceLocator;
                page.PropertyChanged += OnPageSignal;
                m_pages[page.PageName] = page;
            }

            // The first page is shown before the constructor returns, so m_currentPage is set
            // before any binding reads it.
            ShowPage(WizardFlow.StartPage(m_installManager.IsReLaunch, m_installManager.IsDocumentationOnlyInstall));
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler RequestClose;
        public event EventHandler RequestCancel;
        public event EventHandler SetFocusToBackButton;
        public event EventHandler SetFocusToNextButton;
        public event EventHandler ResetNavigationPages;

        #endregion

        #region Bound state

        /// <summary>
        /// The page shown.
        /// </summary>
        public CSIPageViewModelBase CurrentPage
        {
            get { return m_currentPage; }
        }

        public string ProductTitle
        {
            get { return m_installManager.ProductInfo.Title; }
        }

        public DelegateCommand NextCommand { get; private set; }
        public DelegateCommand BackCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// The Install button of AgreeToInstallPage, once the license is accepted.
        /// </summary>
        public DelegateCommand InstallCommand { get; private set; }

        public string NextButtonText { get { return ButtonText(m_currentPage.NextButtonFunction); } }
        public string BackButtonText { get { return ButtonText(m_currentPage.BackButtonFunction); } }
        public string CancelButtonText { get { return ButtonText(m_currentPage.CancelButtonFunction); } }
        /// <summary>
        /// Next is hidden on AgreeToInstallPage because InstallCommand takes its place there.
        /// </summary>
        public bool IsNextButtonVisible { get { return m_currentPage.NextButtonFunction != ButtonFunctionType.Hidden && !IsAgreeToInstallPage; } }
        public bool IsBackButtonVisible { get { return m_currentPage.BackButtonFunction != ButtonFunctionType.Hidden; } }
        public bool IsCancelButtonVisible { get { return m_currentPage.CancelButtonFunction != ButtonFunctionType.Hidden; } }

        public bool IsAgreeToInstallPage
        {
            get { return m_currentPage.PageName == WizardFlow.AgreeToInstallPage; }
        }

        public bool AcceptEULA
        {
            get { return m_acceptEULA; }
            set
            {
                m_acceptEULA = value;
                // The refresh lets the Install button enable as soon as the check box changes.
                InstallCommand.Refresh();
            }
        }

        /// <summary>
        /// The documentation and support pages (MoreOptionsList).
        /// </summary>
        public IEnumerable<NavigationPageItem> NavigationPages
        {
            get { return m_installManager.NavigationPages; }
        }

        /// <summary>
        /// Choosing a navigation page shows it on NavigationPage.
        /// </summary>
        public NavigationPageItem SelectedNavigationPage
        {
            get { return m_selectedNavigationPage; }
            set
            {
                m_selectedNavigationPage = value;
                // While an action blocks interaction, the choice is stored but not shown. The
                // page's CurrentNavigationPage is set and announced before ShowPage, so
                // NavigationPage loads with the chosen item.
                if (value != null && !ActionInvoker.IsInteractionBlocked)
                {
                    m_pages[WizardFlow.NavigationPage].CurrentNavigationPage = value;
                    m_pages[WizardFlow.NavigationPage].RaisePropertyChanged("CurrentNavigationPage");
                    ShowPage(WizardFlow.NavigationPage);
                }
            }
        }

        public bool NavigationPagesUnSelectAll
        {
            set
            {
                // False does nothing; true clears the choice through the field, skipping the
                // setter, so no page is shown.
                if (value)
                {
                    m_selectedNavigationPage = null;
                    RaisePropertyChanged("SelectedNavigationPage");
                }
            }
        }

        /// <summary>
        /// A message shown over the page (DisconnectUSBOverlay, WsowMoreInfoOverlay); null when
        /// none.
        /// </summary>
        public string OverlayText
        {
            get { return m_overlayText; }
        }

        /// <summary>
        /// A click on the message closes it.
        /// </summary>
        public void CloseOverlay()
        {
            m_overlayText = null;
            RaisePropertyChanged("OverlayText");
        }

        /// <summary>
        /// The question whether the installer may gather the wireless credentials, over the page.
        /// </summary>
        public bool ShowWirelessCredentialOverlay
        {
            get { return m_showWirelessCredentialOverlay; }
        }

        public bool AllowWirelessCredentialGathering
        {
            // The getter returns only the user-confirmed flag, though the setter writes both.
            get { return m_installManager.AllowWirelessCredentialGatheringUserConfirmed; }
            set
            {
                m_installManager.AllowWirelessCredentialGathering = value;
                m_installManager.AllowWirelessCredentialGatheringUserConfirmed = value;
                // Any answer hides the question.
                m_showWirelessCredentialOverlay = false;
                RaisePropertyChanged("ShowWirelessCredentialOverlay");
            }
        }

        public bool IsDocumentationOnlyInstall
        {
            get { return m_installManager.IsDocumentationOnlyInstall; }
        }

        public bool IsClosingInstall { get; private set; }

        #endregion

        #region Cancel

        /// <summary>
        /// Cancel: the install stops listening and ExitCancelPage is shown while the wizard closes
        /// (RequestCancel); on an exit page it only closes.
        /// </summary>
        public void CancelInstall(string source)
        {
            m_logger.LogInfo("Cancel from " + source, LogCat.UI);
            // On an exit page none of the leave steps run; IsClosingInstall and RequestCancel
            // follow in both cases, and CanPress then disables every button.
            if (m_currentPage.InstallPhase != InstallPhaseType.Exit)
            {
                m_isCancelInstall = true;
                // Listeners are dropped before OnPageExit so the page stops reacting to install
                // manager events while it is left.
                m_currentPage.UnSubscribeAllForCancel();
                m_currentPage.OnPageExit();
                ShowPage(WizardFlow.ExitCancelPage);
            }
            IsClosingInstall = true;
            RefreshButtons();
            Raise(RequestCancel);
        }

        public bool CanCancelInstall(string source)
        {
            // False once closing started; on an exit page Cancel is allowed even when the page
            // disabled its own Cancel.
            return !IsClosingInstall && (m_currentPage.HasCancelEnabled || m_currentPage.InstallPhase == InstallPhaseType.Exit);
        }

        /// <summary>
        /// Switches the wizard's language (ChangeLanguageCBox) and shows the texts anew.
        /// </summary>
        public void ChangeLanguage(string cultureName)
        {
            ResourceManagerService.ChangeLocale(cultureName);
            // A null property name tells WPF bindings that every property changed, so all bound
            // texts are read again in the new culture.
            RaisePropertyChanged(null);
        }

        #endregion

        #region Navigation

        /// <summary>
        /// What a button does on the page shown.
        /// </summary>
        private void Act(ButtonFunctionType function)
        {
            // Functions not listed here, such as Hidden, do nothing.
            switch (function)
            {
                case ButtonFunctionType.Next:
                case ButtonFunctionType.Continue:
                case ButtonFunctionType.Welcome:
                    GoNext();
                    break;
                case ButtonFunctionType.Back:
                    GoBack();
                    break;
                case ButtonFunctionType.Cancel:
                    CancelInstall(m_currentPage.PageName);
                    break;
                case ButtonFunctionType.Finish:
                    // Finish moves on when the page's NextPage or the flow gives a next page;
                    // otherwise the page is left and the wizard closes.
                    if (NextPageOf(m_currentPage) != null)
                    {
                        GoNext();
                    }
                    else
                    {
                        m_currentPage.OnPageExit();
                        Close();
                    }
                    break;
                case ButtonFunctionType.Exit:
                    m_currentPage.OnPageExit();
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Next: the page must be valid; it is left and its NextPage (or the flow's next page)
        /// shown.
        /// </summary>
        private void GoNext()
        {
            // An invalid page stays; raising CurrentPage makes the view read the page again.
            if (!m_currentPage.IsValid())
            {
                RaisePropertyChanged("CurrentPage");
                return;
            }
            MoveOn(NextPageOf(m_currentPage));
        }

        private void MoveOn(string next)
        {
            // Taken before OnPageExit so a change made during the exit can be seen: if
            // RebootIsNeeded arrives on the UI thread while the page is left, NextPage becomes
            // RebootNowPage and replaces the computed next.
            string nextBeforeExit = m_currentPage.NextPage;
            m_currentPage.OnPageExit();
            // A page may still choose where it leads while it is left (RebootIsNeeded).
            if (m_currentPage.NextPage != nextBeforeExit)
            {
                next = m_currentPage.NextPage;
            }
            // No next page means the end of the wizard.
            if (next == null)
            {
                Close();
                return;
            }
            ShowPage(next);
        }

        private static string NextPageOf(CSIPageViewModelBase page)
        {
            // A page's own NextPage wins over the flow; the flow is asked only when it is null.
            return page.NextPage ?? WizardFlow.NextPage(page.PageName, page.InstallPhase);
        }

        /// <summary>
        /// Back: to the page's PreviousPage, after its PreviousPageOverride where it has one.
        /// </summary>
        private void GoBack()
        {
            // Found by reflection as a public parameterless method, so a page opts in just by
            // declaring one with that name.
            MethodInfo previousOverride = m_currentPage.GetType().GetMethod("PreviousPageOverride", Type.EmptyTypes);
            if (previousOverride != null)
            {
                previousOverride.Invoke(m_currentPage, null);
            }
            // With one history entry the flow gets null; when no previous page results, Back does
            // nothing and the page is not left.
            string previous = m_currentPage.PreviousPage ??
                              WizardFlow.PreviousPage(m_currentPage.PageName, m_history.Count > 1 ? m_history.ElementAt(1) : null);
            if (previous != null)
            {
                m_currentPage.OnPageExit();
                ShowPage(previous);
            }
        }

        /// <summary>
        /// Makes a page the current one with the wizard's flags and loads it.
        /// </summary>
        private void ShowPage(string pageName)
        {
            // The page's flags are copied before it becomes current, so they are in place when
            // Load runs.
            CSIPageViewModelBase page = m_pages[pageName];
            m_logger.LogVerbose("Showing page " + pageName, LogCat.UI, LogVerb.Steps);
            if (m_currentPage != null)
            {
                m_currentPage.IsCurrentPage = false;
            }
            page.IsReLaunch = m_installManager.IsReLaunch;
            page.IsUninstall = m_isUninstall;
            page.IsConnectAnother = m_isConnectAnother;
            page.IsReconfigWireless = m_isReconfigWireless;
            page.IsCancelInstall = m_isCancelInstall;
            page.IsSkipConnectUSBSelected = m_isSkipConnectUSB;
            // Set when either the wizard saw RebootIsNeeded or the install manager reports a
            // reboot.
            page.IsRebootNeeded = m_isRebootNeeded || m_installManager.IsRebootNeeded;
            // A new collection is built from the install manager's navigation pages on every page
            // change.
            page.NavigationPageLaunchItems = new ListWrappingObservableCollection<List<LaunchActionItem>>(
                m_installManager.NavigationPages.Select(p => p.LaunchItems).ToList());
            // Load runs last, after m_currentPage points at the page, so signals raised from Load
            // pass HandleSignal's current-page test.
            page.IsCurrentPage = true;
            m_currentPage = page;
            m_history.Push(pageName);
            // Any overlay is dropped on every page change.
            m_overlayText = null;
            RaisePropertyChanged(null);
            RefreshButtons();
            page.Load();
        }

        private void Close()
        {
            // CanPress reads this flag, so no command can run once closing starts.
            IsClosingInstall = true;
            Raise(RequestClose);
        }

        #endregion

        #region Page signals

        /// <summary>
        /// The pages tell the host what happened by raising PropertyChanged with a signal's name;
        /// the signal is handled on the UI thread, with the NextPage the page had set when it
        /// raised it.
        /// </summary>
        private void OnPageSignal(object sender, PropertyChangedEventArgs e)
        {
            CSIPageViewModelBase page = (CSIPageViewModelBase)sender;
            // NextPage is read when the signal is raised, before the work is queued:
            // AgreeToInstallPageViewModel.OpenPage sets NextPage, raises OpenPage and clears
            // NextPage, and the page name it set is still carried into HandleSignal.
            string next = NextPageOf(page);
            // On the UI thread the signal is handled at once, inside the page's raise; from
            // another thread it is queued.
            OnUiThread(() => HandleSignal(page, e.PropertyName, next));
        }

        private void HandleSignal(CSIPageViewModelBase page, string signal, string next)
        {
            // These signals are handled whatever page raised them, current or not.
            switch (signal)
            {
                case "OnPageLoad":
                    page.OnPageLoad();
                    RefreshButtons();
                    return;
                case "SoftwareInstalled":
                    return;
                case "RebootIsNeeded":
                    m_isRebootNeeded = true;
                    page.NextPage = WizardFlow.RebootNowPage;
                    return;
                case "NavigationPageLaunchItems":
                case "NavigationPageViewModelLoaded":
                    RaisePropertyChanged("NavigationPages");
                    return;
                case "ResetNavigationPages":
                    Raise(ResetNavigationPages);
                    return;
            }
            // Every other signal counts only from the page shown, so a left page's late timer or
            // worker signal (for example DiscoveryProgressExpired) cannot move the wizard.
            if (page != m_currentPage)
            {
                return;
            }
            switch (signal)
            {
                case "EnableNext":
                    page.HasNextEnabled = true;
                    break;
                case "DisableNext":
                    page.HasNextEnabled = false;
                    break;
                case "DisableBack":
                    page.HasBackEnabled = false;
                    break;
                case "DisableCancel":
                    page.HasCancelEnabled = false;
                    break;
                case "SkipConnectUSB":
                case "NoSkipConnectUSB":
                    // The one signal pair that can also clear its flag.
                    m_isSkipConnectUSB = signal == "SkipConnectUSB";
                    break;
                case "SetFocusToBackButton":
                    Raise(SetFocusToBackButton);
                    break;
                case "MoveToDirectConnect":
                    page.OnPageExit();
                    ShowPage("DirectConnectPage");
                    break;
                case "SystemChecksExpired":
                case "PreparingToInstallExpired":
                case "DiscoveryProgressExpired":
                case "PleaseWaitExpired":
                case "PleaseWaitWsowExpired":
                case "WifiPreConfigComplete":
                case "PnPCompleteAutoContinue":
                case "PnPDisconnectAutoContinue":
                case "OpenPage":
                    // Moves with the next page taken when the signal was raised; MoveOn still lets
                    // a NextPage set during the exit replace it.
                    MoveOn(next);
                    break;
                case "PostInstallComplete":
                case "NoActionExit":
                case "RebootNow":
                case "RebootLater":
                case "FinishUninstall":
                    Close();
                    break;
                case "ErrorPage":
                case "UserWarning":
                    // After a warning the error page leads where the signalling page would have
                    // gone; after an error its NextPage is null, so the flow decides.
                    m_pages[WizardFlow.ErrorPage].NextPage = signal == "UserWarning" ? next : null;
                    m_pages[WizardFlow.ErrorPage].IsErrorUserWarning = signal == "UserWarning";
                    page.OnPageExit();
                    ShowPage(WizardFlow.ErrorPage);
                    break;
                case "ReLaunchUninstall":
                    m_isUninstall = true;
                    // The relaunch signals only choose the next page; the user still presses Next
                    // to go there.
                    page.NextPage = "UninstallPage";
                    break;
                case "ReLaunchConnectAnother":
                    m_isConnectAnother = true;
                    page.NextPage = WizardFlow.SystemChecksPage;
                    break;
                case "ReLaunchReConfigWireless":
                    m_isReconfigWireless = true;
                    m_installManager.IsWirelessReConfig = true;
                    page.NextPage = WizardFlow.SystemChecksPage;
                    break;
                case "ReLaunchBonusPack":
                    page.NextPage = "InstallMoreSoftwarePage";
                    break;
                case "SearchAgain":
                    page.OnPageExit();
                    ShowPage("DiscoveryProgressPage");
                    break;
                case "SearchWifiAgain":
                    page.OnPageExit();
                    ShowPage(WizardFlow.PleaseWaitPage);
                    break;
                case "DisconnectUSBOverlay":
                    // A missing key gives null, which leaves no overlay shown.
                    m_overlayText = ResourceManagerService.GetResourceString("Resources", "strDisconnectUSBText");
                    RaisePropertyChanged("OverlayText");
                    break;
                case "WsowMoreInfoOverlay":
                    m_overlayText = ResourceManagerService.GetResourceString("Resources", "strWifiAutoConfigStr1");
                    RaisePropertyChanged("OverlayText");
                    break;
                case "IsUninstallComplete":
                    CloseOverlay();
                    break;
                case "ShowAllowWirelessCredentialGathering":
                    m_showWirelessCredentialOverlay = true;
                    RaisePropertyChanged("ShowWirelessCredentialOverlay");
                    break;
                // Names that are not signals, such as ordinary property changes of a page, end
                // here without refreshing the buttons.
                default:
                    return;
            }
            RefreshButtons();
        }

        #endregion

        #region Helpers

        private bool CanPress(bool pageAllows)
        {
            // A button works only when the page allows it, no blocking action runs and the wizard
            // is not closing.
            return pageAllows && !ActionInvoker.IsInteractionBlocked && !IsClosingInstall;
        }

        private void RefreshButtons()
        {
            NextCommand.Refresh();
            BackCommand.Refresh();
            CancelCommand.Refresh();
            InstallCommand.Refresh();
            // Of the button texts only NextButtonText is raised here; ShowPage's
            // RaisePropertyChanged(null) covers the others on a page change.
            RaisePropertyChanged("NextButtonText");
        }

        private static string ButtonText(ButtonFunctionType function)
        {
            // Next gives the key "strMainNext", Welcome gives "strMainInstall"; when the string is
            // missing the enum name itself, such as "Next", is shown.
            string key = function == ButtonFunctionType.Welcome ? "strMainInstall" : "strMain" + function;
            return ResourceManagerService.GetResourceString("Resources", key) ?? function.ToString();
        }

        private void OnUiThread(Action action)
        {
            if (m_dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                // BeginInvoke queues the action and returns without waiting for it.
                m_dispatcher.BeginInvoke(action);
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the check and the call does not cause
            // a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
