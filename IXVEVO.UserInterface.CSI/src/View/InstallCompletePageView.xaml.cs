/*
 * Code-behind that loads the page and forwards checkbox clicks on it to its view model.
 */
using System.Windows;
using System.Windows.Controls;

using IXVEVO.UserInterface.CSI.ViewModel;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for InstallCompletePageView.xaml
    /// </summary>
    public partial class InstallCompletePageView : UserControl
    {
        public InstallCompletePageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The DataContext must be an InstallCompletePageViewModel; a different or null context
        /// throws before the click args reach CheckBoxClicked.
        /// </summary>
        private void Feature_Click(object sender, RoutedEventArgs e)
        {
            ((InstallCompletePageViewModel)DataContext).CheckBoxClicked(e);
        }
    }
}
