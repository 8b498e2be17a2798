/*
 * Code-behind of the network search progress page: its controls' OnAction handler passes the event
 * to PageActions, which calls the view-model method named by the sender's Tag.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// The progress of the network search.
    /// </summary>
    public partial class DiscoveryProgressPageView : UserControl
    {
        public DiscoveryProgressPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
