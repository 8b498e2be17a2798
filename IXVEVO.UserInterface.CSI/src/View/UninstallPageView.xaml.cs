using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using IXVEVO.UserInterface.CSI.ViewModel;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for UninstallPageView.xaml
    /// </summary>
    public partial class UninstallPageView : UserControl
    {
        /// <summary>
        /// The constructor only loads the XAML; the buttons and checkbox run the view model's
        /// actions through OnAction.
        /// </summary>
        public UninstallPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }

        private void OnForcedUninstall(object sender, RoutedEventArgs e)
        {
            ActionInvoker.Run(DataContext, "RunForcedUninstall");
        }
    }
}
