using UIStrings = IXVEVO.UserInterface.CSI.ContentStrings.UIStrings;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for DirectConnectPageView.xaml
    /// </summary>
    public partial class DirectConnectPageView : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the skip checkbox runs the view model's action through OnAction.
        /// </summary>
        public DirectConnectPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
