/*
 * Code-behind that builds a user control from its XAML and forwards routed events to a shared
 * handler.
 */
using System.Windows;
using System.Windows.Controls;


namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for ReLaunchPageView.xaml
    /// </summary>
    public partial class ReLaunchPageView : UserControl
    {
        public ReLaunchPageView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passes the sender and event args through unchanged to PageActions.Run.
        /// </summary>
        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
