/*
 * Code-behind for the software selection page. The constructor loads the XAML layout, and OnAction
 * hands routed events to PageActions.Run. Feature_Click passes the click arguments to the
 * SoftwareToInstallPageViewModel held in DataContext.
 */
using IXVEVO.UserInterface.CSI.Localization;
using IXVEVO.UserInterface.CSI.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for SoftwareToInstallPageView.xaml
    /// </summary>
    public partial class SoftwareToInstallPageView : UserControl
    {
        public SoftwareToInstallPageView()
        {
            InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }

        /// <summary>
        /// The cast throws if DataContext is another type, and a null DataContext fails on the
        /// method call.
        /// </summary>
        private void Feature_Click(object sender, RoutedEventArgs e)
        {
            ((SoftwareToInstallPageViewModel)DataContext).CheckBoxClicked(e);
        }
    }
}
