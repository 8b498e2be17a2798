/*
 * Code-behind for a user control that loads its markup and passes each OnAction event, with its
 * sender and arguments, on to PageActions.Run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for PleaseWaitWsowPageView.xaml
    /// </summary>
    public partial class PleaseWaitWsowPageView : UserControl
    {
        public PleaseWaitWsowPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
