/*
 * Code-behind for a user control whose only work is loading its layout defined in XAML when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for ExitCancelPageView.xaml
    /// </summary>
    public partial class ExitCancelPageView : UserControl
    {
        public ExitCancelPageView()
        {
            InitializeComponent();
        }
    }
}
