/*
 * Code-behind for the please-wait Wi-Fi page: the constructor loads the XAML layout, and OnAction
 * passes each routed event it receives, with its sender, to PageActions.Run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using IXVEVO.UserInterface.CSI.ViewModel;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for PleaseWaitWifiPageView.xaml
    /// </summary>
    public partial class PleaseWaitWifiPageView : UserControl
    {
        public PleaseWaitWifiPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
