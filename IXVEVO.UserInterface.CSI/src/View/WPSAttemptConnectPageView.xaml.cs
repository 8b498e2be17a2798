/*
 * Code-behind for the WPS attempt-connect page: it builds the view from its markup and passes each
 * routed event wired to OnAction, with its sender and arguments, to PageActions.Run.
 */
using System.Windows;
namespace IXVEVO.UserInterface.CSI.View {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// WPSAttemptConnectPageView
    /// </summary>
    public partial class WPSAttemptConnectPageView : UserControl {
        
        /// <summary>
        /// WPSAttemptConnectPageView
        /// </summary>
        public WPSAttemptConnectPageView() {
            // Loads the markup; it must run before any named element or handler is used.
            this.InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
