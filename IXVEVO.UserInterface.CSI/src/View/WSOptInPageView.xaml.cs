using UIStrings = IXVEVO.UserInterface.CSI.ContentStrings.UIStrings;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Diagnostics;
using System.Windows.Navigation;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for WSOptInPageView.xaml
    /// </summary>
    public partial class WSOptInPageView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML and creates the named radio buttons and links; this
        /// page has no other code-behind.
        /// </summary>
        public WSOptInPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }

        /// <summary>
        /// Opens the link through the shell; a Window does not navigate by itself.
        /// </summary>
        private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
