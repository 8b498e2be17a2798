using System.ComponentModel;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;
using IXVEVO.UserInterface.CSI.View;
using CommonServiceLocator;
namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// Install phase of a page. Start is 0, so a phase that is never set reads as Start.
    /// </summary>
    public enum InstallPhaseType
    {
        Start,
        NotInstalling,
        PrepareToInstall,
        ConnectTheDevice,
        Install,
        Complete,
        Error,
        Exit,
        Uninstall,
        ReLaunch
    }

    /// <summary>
    /// Contract every wizard page view model follows for navigation buttons, install phases, device
    /// events and progress.
    /// </summary>
    public interface ICSIPageViewModelBase
    {
        /// <summary>
        /// Current Install Phase
        /// </summary>
        InstallPhaseType InstallPhase { get; set; }

        /// <summary>
        /// Reference to InstallMgr
        /// </summary>
        IInstallManager InstallManager { get; set; }

        /// <summary>
        /// Install manager events come in a prepare group and an install group, and each has a
        /// matching unsubscribe, so call them in pairs.
        /// </summary>
        void SubscribeToInstMgrPrepareToInstallEvents();
        void SubscribeToInstMgrInstallEvents();
        void UnSubscribeToInstMgrPrepareToInstallEvents();
        void UnSubscribeToInstMgrInstallEvents();

        /// <summary>
        /// device connection complete
        /// </summary>
        bool DeviceConnectionCompleteSuccess { get; set; }

        /// <summary>
        /// device connection complete
        /// </summary>
        bool DeviceConnectionDetected { get; set; }

        /// <summary>
        /// device disconnected
        /// </summary>
        bool DeviceDisconnected { get; set; }

        /// <summary>
        /// SubscribeToPnPConnectEvents
        /// </summary>
        void SubscribeToPnPConnectEvents();

        /// <summary>
        /// SubscribeToPnPDisconnectEvents
        /// </summary>
        void SubscribeToPnPDisconnectEvents();

      	/// <summary>
        /// UnSubscribeToPnPConnectEvents
        /// </summary>
        void UnSubscribeToPnPConnectEvents();

        /// <summary>
        /// UnSubscribeToPnPDisconnectEvents
        /// </summary>
        void UnSubscribeToPnPDisconnectEvents();

        /// <summary>
        /// OnPageLoad contains all logic added for all pages when page is loaded via DataTemplate ContentPresenter content binding.
        /// </summary>
        void OnPageLoad();

        /// <summary>
        /// OnPageExit contains all logic used for all pages when Exit/Cancel is called.  
        /// </summary>
        void OnPageExit();

        /// <summary>
        /// Load contains logic for all pages when the page is displayed from a WizManager navigation command.
        /// </summary>
        void Load();

        
        /// <summary>
        /// Represents the state of a UI element (visible/hidden or enabled/disabled).
        /// External classes can ask other classes what state a UI element is in and use that to determine the UI element can be changed.
        /// </summary>
        bool HasBackEnabled { get; set; }
        bool HasCancelEnabled { get; set; }
        bool HasHelpEnabled { get; set; }
        bool HasNextEnabled { get; set; }
        bool HasNavButtonsVisible { get; set; }

        /// <summary>
        /// The Current Percentage value is the int that is passed to the CircularProgressBar's percentage value.
        /// </summary>
        int CurrentPercentage { get; set; }

        /// <summary>
        /// Wizard framework needs to know the button functions (Default routing) to use for forward and back (Next button's functionality).
        /// </summary>
        ButtonFunctionType BackButtonFunction { get; set; }
        /// <summary>
        /// Next, Cancel and Help also take a ButtonFunctionType, so any button can carry any
        /// function, such as Next acting as Finish.
        /// </summary>
        ButtonFunctionType NextButtonFunction { get; set; }
        ButtonFunctionType CancelButtonFunction { get; set; }
        ButtonFunctionType HelpButtonFunction { get; set; }

        /// <summary>
        /// Flag to indicate that the page is the wizard flow page that displays Logo + TopNav bar, Else if it is not.
        /// Logo + TopNav should not be visible when showing Exit/ExitFinal pages.
        /// </summary>
        bool IsWizardFlowPage { get; set; }

        /// <summary>
        /// Allow PageViewModelBase derived classes to have their own logger instance.
        /// </summary>
        ILogger Logger { get; set; }

        /// <summary>
        /// Used to keep track of the we're currently visible in the wizard PageContainer (e.g. BcsiView.xaml)
        /// </summary>
        bool IsCurrentPage { get; set; }

        /// <summary>
        /// Service locator instance to allow retrieval of views and viewmodels from within viewmodels
        /// </summary>
        IServiceLocator ServiceLocator { get; set; }

        /// <summary>
        /// NavigationButtonToHighlight is used with the PopOutWizBarViewModel class to determine which menu item (e.g. Welcome,Connect,etc) should be highlighted.
        /// </summary>
        string NavigationButtonToHighlight { get; set; }
        /// <summary>
        /// Tracks what NavigationPage is currently being displayed 
        /// </summary>
        IXVEVO.CommonTools.CSI.NavigationPageItem CurrentNavigationPage { get; set; }

        /// <summary>
        /// PreviousPage and NextPage can be set, while PageName is read-only.
        /// </summary>
        string PreviousPage { get; set; }
        string NextPage { get; set; }

        string PageName { get; }
        #region Locale Aware

        /// <summary>
        /// Lets callers raise PropertyChanged by name, for example to refresh localized text.
        /// </summary>
        void RaisePropertyChanged(string propertyName);
      
        event PropertyChangedEventHandler PropertyChanged;
        #endregion

        void RemoveUSBSSOWPrinter();

        /// <summary>
        /// Both reachability checks are read-only.
        /// </summary>
        bool IsAllFileNavActionItemsReachable { get; }

        bool IsRelaunchAndFileNavActionItemNotReachable { get; }

    }
}
