using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Asks the user to unplug the USB cable.
    /// </summary>
    public partial class DisconnectUSBPageView : UserControl
    {
        public DisconnectUSBPageView()
        {
            InitializeComponent();
        }
    }
}
