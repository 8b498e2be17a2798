using UIStrings = IXVEVO.UserInterface.CSI.ContentStrings.UIStrings;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for WSOWConfirmationPageView.xaml
    /// </summary>
    public partial class WSOWConfirmationPageView : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the Yes and No radio buttons run the view model's actions through
        /// OnAction.
        /// </summary>
        public WSOWConfirmationPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
