/*
 * Code-behind for the system checks page: the constructor loads the XAML layout, and OnAction
 * passes each routed event unchanged to PageActions.Run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for SystemChecksPageView.xaml
    /// </summary>
    public partial class SystemChecksPageView : UserControl
    {
        public SystemChecksPageView()
        {
            InitializeComponent();


        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
