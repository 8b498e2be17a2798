using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for WsowErrorPageView.xaml
    /// </summary>
    public partial class WsowErrorPageView : UserControl
    {
        public WsowErrorPageView()
        {
            // Loads the XAML, whose Grid is empty, so the page draws nothing.
            InitializeComponent();
        }
    }
}
