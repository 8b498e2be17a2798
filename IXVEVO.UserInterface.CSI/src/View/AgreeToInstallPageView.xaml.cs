using System.Windows;
using System.Windows.Controls;

using IXVEVO.UserInterface.CSI.ViewModel;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// The license and install choices; the links open the choice pages.
    /// </summary>
    public partial class AgreeToInstallPageView : UserControl
    {
        public AgreeToInstallPageView()
        {
            InitializeComponent();
        }

        private void OpenPage(object sender, RoutedEventArgs e)
        {
            ((AgreeToInstallPageViewModel)DataContext).OpenPage((string)((FrameworkContentElement)sender).Tag);
        }
    }
}
