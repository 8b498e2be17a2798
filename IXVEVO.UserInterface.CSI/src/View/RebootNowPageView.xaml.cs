/*
 * Code-behind that loads the page layout and hands every action event it raises to
 * PageActions.Run.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for RebootNowPageView.xaml
    /// </summary>
    public partial class RebootNowPageView : UserControl
    {
        public RebootNowPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
