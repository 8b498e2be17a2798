using System;
using System.Runtime.InteropServices;

using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;

using CommonServiceLocator;

using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;
using IXVEVO.UserInterface.CSI.ViewModel;
using IXVEVO.UserInterface.CSI.Localization;
using System.Windows.Threading;

namespace IXVEVO.UserInterface.CSI.View
{
	// The CSIView class details the primary torvirio view that CSI presents to the user.
	// Details contained in this view are hard-coded in this case and not set to optional installation details.
	// The content in this view is required by CSI.
	public partial class CSIView : Window
	{
		private ILogger m_logger;
		private IInstallManager m_installManager;
		private IInstallerParams m_installerParams;
		private IServiceLocator m_serviceLocator;
		private IProcessStart m_processStart;

		private readonly CSIViewModel m_csiViewModel;
		private DispatcherTimer waitTimer = new DispatcherTimer();
		private int m_count = 0;
		/// <summary>
		/// Flags for RemoveMenu. MF_BYPOSITION makes uPosition a zero-based index.
		/// </summary>
		private const int MF_BYPOSITION = 0x400;
		private const int MF_REMOVE = 0x1000;

		private IntPtr m_handle;
		/// <summary>
		/// Get the system menu of a window
		/// </summary>
		/// <param name="hWnd">handle of the window that owns the system menu</param>
		/// <param name="bRevert">true to reset the menu to its default state, false to get the menu for modification</param>
		/// <returns></returns>
		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

		/// <summary>
		/// count the number of menu items
		/// </summary>
		/// <param name="hMenu"></param>
		/// <returns></returns>
		[DllImport("user32.dll")]
		private static extern int GetMenuItemCount(IntPtr hMenu);

		/// <summary>
		/// Redraw the menu bar of the window
		/// </summary>
		/// <param name="hWnd"></param>
		/// <returns></returns>
		[DllImport("user32.dll")]
		private static extern bool DrawMenuBar(IntPtr hWnd);
		/// <summary>
		/// Remove System Menu Entries Based On Their Positions
		/// </summary>
		/// <param name="hMenu"></param>
		/// <param name="uPosition"></param>
		/// <param name="uFlags"></param>
		/// <returns></returns>
		[DllImport("user32.dll")]
		private static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

		// try to make this constructor quick since it happens while user is waiting for something else to finish.
		public CSIView(
			ILogger logger,
			IInstallManager installManager,
			IInstallerParams installerParams,
			IServiceLocator serviceLocator,
			IProcessStart processStart)
		{
			m_logger = logger;
			m_installManager = installManager;
			m_installerParams = installerParams;
			m_serviceLocator = serviceLocator;
			m_processStart = processStart;

			m_handle = IntPtr.Zero;

			// Create the view model
			m_csiViewModel = new CSIViewModel(m_logger, m_installManager, m_installerParams, m_serviceLocator, m_processStart);
			// The DataContext is set before InitializeComponent so that bindings resolve against
			// the view model as the elements are created.
			DataContext = m_csiViewModel;

			// subscribe to the close event
			m_csiViewModel.RequestClose += OnViewModelRequestClose;
			// Cancel and close both take the same exit path: an immediate shutdown, or the timed
			// wait.
			m_csiViewModel.RequestCancel += OnViewModelRequestClose;
			m_csiViewModel.SetFocusToBackButton += OnSetFocusToBackButton;
			m_csiViewModel.SetFocusToNextButton += OnSetFocusToNextButton;
			m_csiViewModel.ResetNavigationPages += OnResetNavigationPages;

            InitializeComponent();

            // to enable changing the refresh rate. default is 60 fps.
            // setting Timeline.DesiredFrameRateProperty to 20 to fix deployment issue when running on a slower processor.
            Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof(Timeline), new FrameworkPropertyMetadata() { DefaultValue = 20 });

			// The native handle exists only once the window has a source, so the system menu is
			// edited on Loaded and not in the constructor.
			Loaded += (s, e) =>
			{
				DisableCloseButton(Handle);   // Call the DLLImport function
			};
			
			// subscribe to locale changed event
			ResourceManagerService.LocaleChanged += (s, e) =>
			{
				// set new flow direction
				FlowDirection = e.NewLocale.RTL ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
			};

			// Unless this is a documentation only install, start with no navigation page selected.
			if (!(m_csiViewModel.IsDocumentationOnlyInstall))
			{
				// This must follow InitializeComponent because MoreOptionsList is null until then.
				UnSelectNavigationPages();
			}
		}

		#region Event handlers

		/// <summary>
		/// Handle the SetFocusToBackButton event
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnSetFocusToBackButton(object sender, EventArgs e)
		{
			FocusManager.SetFocusedElement(this, btnBack);
		}

		/// <summary>
		/// Handle the SetFocusToNextButton event
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnSetFocusToNextButton(object sender, EventArgs e)
		{
			FocusManager.SetFocusedElement(this, btnNext);
		}

		private void OnResetNavigationPages(object sender, EventArgs e)
		{
			UnSelectNavigationPages();
		}
		private void UnSelectNavigationPages()
		{
			// This clears both the view model's selection flag and the list's visible selection.
			m_csiViewModel.NavigationPagesUnSelectAll = true;
			MoreOptionsList.UnselectAll();
		}
		/// <summary>
		/// Handle the RequestClose event
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnViewModelRequestClose(object sender, EventArgs e)
		{
			try
			{
				//if this is a documentation only install, we're already done so shutdown the Application.
                if (m_csiViewModel.IsDocumentationOnlyInstall)
                {
                    // A documentation-only install has nothing left to finish, so it exits without
                    // waiting.
                    Application.Current.Shutdown();
                }
                else
                {
                    //else wait a few seconds to give the install time to finish.
                    waitTimer.Interval = TimeSpan.FromMilliseconds(1000);
                    // Each close or cancel request adds another Tick handler to the same timer.
                    waitTimer.Tick += Waiting;
                    waitTimer.Start();
                }
			}
			catch (Exception ex)
			{
				// The error is logged and not rethrown. If the timer never started, the window
				// stays open.
				m_logger.LogError(ex.Message + "Exception caught while attempting to shutdown UI.", LogCat.eUserInterface);
			}
		}

		private void Waiting(object sender, EventArgs e)
		{
			// Ticks come every 1000 ms and m_count is never reset. Ticks 1 to 5 only count up and
			// the sixth tick shuts down, so exit comes about six seconds after the request.
			if (m_count == 5)
			{
				waitTimer.Stop();
				Application.Current.Shutdown();
			}
			else
			{
				m_count = m_count + 1;
				m_logger.LogVerbose("Waiting to exit.  Count = " + m_count, LogCat.eUserInterface, LogVerb.eLowVerbosity);
			}
		}

		/// <summary>
		/// Handle the OnMinimize event
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="routedEventArgs">The event arguments.</param>
		private void OnMinimize(object sender, RoutedEventArgs routedEventArgs)
		{
			this.WindowState = WindowState.Minimized;
		}

		/// <summary>
		/// Capture mouse down event to provide dragging functionality to UI
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="mouseButtonEventArgs"></param>
		private void OnDragStart(object sender, MouseButtonEventArgs mouseButtonEventArgs)
		{
			this.DragMove();
		}

		/// <summary>
		/// Execute Close Command
		/// </summary>
		/// <param name="target"></param>
		/// <param name="e"></param>
		private void CloseCmdExecuted(Object target, ExecutedRoutedEventArgs e)
		{
			// Info about where command came from.
			string commandName = ((RoutedCommand)e.Command).Name;
			string controlName = ((FrameworkElement)target).Name;

			m_csiViewModel.CancelInstall("xClose");
		}

		/// <summary>
		/// Check if Close Command can be Executed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CloseCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// The title-bar close button is enabled only while the view model allows cancelling.
			// "xClose" matches that button's name.
			e.CanExecute = m_csiViewModel.CanCancelInstall("xClose");
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Every close not started by the view model, such as Alt+F4, is cancelled until
			// IsClosingInstall is set.
			if (!m_csiViewModel.IsClosingInstall)
				e.Cancel = true;
		}

		#endregion Event handlers

		/// <summary>
		/// Get the Window Handle
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				// A zero handle is not cached, so a read made before the window source exists is
				// retried on the next access.
				if (IntPtr.Zero == m_handle)
				{
					m_handle = new WindowInteropHelper(this).Handle;
				}
				return m_handle;
			}
		}

		/// <summary>
		/// remove the last two entries of the system menu of the specified window
		/// </summary>
		/// <param name="hwnd"></param>
		public static void  DisableCloseButton(IntPtr hwnd)
		{
			// Passing false returns the window's own menu for editing rather than resetting it.
			IntPtr closeMenu = GetSystemMenu(hwnd, false);
			if (closeMenu != IntPtr.Zero)
			{
				int menuItemCount = GetMenuItemCount(closeMenu);
				if (menuItemCount > 0)
				{
					// Remove the last entry first. Removing by position shifts later entries down,
					// so doing it in this order leaves menuItemCount - 2 still pointing at the
					// original second-to-last entry.
					RemoveMenu(closeMenu, (uint)(menuItemCount - 1), MF_BYPOSITION | MF_REMOVE);
					RemoveMenu(closeMenu, (uint)(menuItemCount - 2), MF_BYPOSITION | MF_REMOVE);
					// We must force the redraw of the non-client area - otherwise we get titlebar corruption
					DrawMenuBar(hwnd);
				}
			}
		}

		private void radioWirelessAllow_Click(object sender, RoutedEventArgs e)
		{
			m_csiViewModel.AllowWirelessCredentialGathering = true;
		}

		private void radioWirelessDecline_Click(object sender, RoutedEventArgs e)
		{
			m_csiViewModel.AllowWirelessCredentialGathering = false;
		}

		private void OverlayLabel_Click(object sender, MouseButtonEventArgs e)
		{
			m_csiViewModel.CloseOverlay();
		}

		private void btnMoreOptions_Click(object sender, RoutedEventArgs e)
		{
			expDocsAndSupport.IsExpanded = !expDocsAndSupport.IsExpanded;
		}

		/// <summary>
		/// A language of the list (its Tag is the culture's name) becomes the wizard's language.
		/// </summary>
		private void ChangeLanguageCBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			string culture = ((System.Windows.Controls.ComboBoxItem)ChangeLanguageCBox.SelectedItem).Tag as string;
			if (culture != null)
			{
				m_csiViewModel.ChangeLanguage(culture);
			}
		}

		public EventHandler OnItemsCurrentChanged { get; set; }
	}
}
