/*
 * Code-behind that only builds this user control's XAML-defined content, with no handlers or
 * state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IXVEVO.UserInterface.CSI.View
{
    public partial class ReconnectUSBPageView : UserControl
    {
        public ReconnectUSBPageView()
        {
            InitializeComponent();
        }
    }
}
