/*
 * Code-behind for a page that adds no handlers or state; its constructor only builds the controls
 * declared in the XAML.
 */
using UIStrings = IXVEVO.UserInterface.CSI.ContentStrings.UIStrings;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for DeviceNotWirelessPageView.xaml
    /// </summary>
    public partial class DeviceNotWirelessPageView : UserControl
    {
        public DeviceNotWirelessPageView()
        {
            // Named XAML elements stay null until this call builds them, so any code added to this
            // constructor belongs after it.
            InitializeComponent();
        }
    }
}
