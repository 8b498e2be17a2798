using UIStrings = IXVEVO.UserInterface.CSI.ContentStrings.UIStrings;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for DirectConnectPageView.xaml
    /// </summary>
    public partial class DirectConnectPageView : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the progress text and skip checkbox get no handlers here.
        /// </summary>
        public DirectConnectPageView()
        {
            InitializeComponent();
        }
    }
}
