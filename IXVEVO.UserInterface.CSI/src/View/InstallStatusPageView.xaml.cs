/*
 * Code-behind for a user control that does nothing beyond loading its XAML layout on construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for InstallStatusPageView.xaml
    /// </summary>
    public partial class InstallStatusPageView : UserControl
    {
        public InstallStatusPageView()
        {
            InitializeComponent();
        }
    }
}
