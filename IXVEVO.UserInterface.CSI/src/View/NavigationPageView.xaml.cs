/*
 * Code-behind that sends page action events to PageActions.Run and launches clicked action items
 * through the view model.
 */
using System.Windows;
using System.Windows.Controls;

using IXVEVO.UserInterface.CSI.ViewModel;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for NavigationPageView.xaml
    /// </summary>
    public partial class NavigationPageView : UserControl
    {
        public NavigationPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }

        /// <summary>
        /// The DataContext must derive from CSIPageViewModelBase; the routed event args go to
        /// LaunchActionItem unchanged.
        /// </summary>
        private void LaunchItem(object sender, RoutedEventArgs e)
        {
            ((CSIPageViewModelBase)DataContext).LaunchActionItem(e);
        }
    }
}
