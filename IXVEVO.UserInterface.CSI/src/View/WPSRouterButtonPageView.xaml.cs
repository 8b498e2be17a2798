/*
 * Code-behind for the router WPS-button page: after InitializeComponent builds the view, events
 * that the markup binds to OnAction go straight through to PageActions.Run.
 */
using System.Windows;
namespace IXVEVO.UserInterface.CSI.View {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// WPSRouterButtonPageView
    /// </summary>
    public partial class WPSRouterButtonPageView : UserControl {
        
        /// <summary>
        /// WPSRouterButtonPageView
        /// </summary>
        public WPSRouterButtonPageView() {
            this.InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            // Sender and arguments are passed on as received.
            PageActions.Run(sender, e);
        }
    }
}
