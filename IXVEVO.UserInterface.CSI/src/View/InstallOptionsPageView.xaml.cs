/*
 * Code-behind that loads the page layout and routes its action events to the shared
 * PageActions.Run handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for InstallOptionsPageView.xaml
    /// </summary>
    public partial class InstallOptionsPageView : UserControl
    {
        public InstallOptionsPageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sender and args pass through unchanged.
        /// </summary>
        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
