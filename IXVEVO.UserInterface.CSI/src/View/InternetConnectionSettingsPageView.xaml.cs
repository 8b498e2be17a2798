/*
 * Code-behind that opens hyperlinks on the page by handing their absolute URI to the operating
 * system through Process.Start.
 */
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for InternetConnectionSettingsPageView.xaml
    /// </summary>
    public partial class InternetConnectionSettingsPageView : UserControl
    {
        public InternetConnectionSettingsPageView()
        {
            InitializeComponent();
        }

        private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var target = e.Uri.AbsoluteUri;
            Process.Start(new ProcessStartInfo(target));
            // Marking the request handled stops it from routing further, so WPF does no navigation
            // of its own.
            e.Handled = true;
        }
    }
}
