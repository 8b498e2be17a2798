using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for InstallCompletePageView.xaml
    /// </summary>
    public partial class InstallCompletePageView : UserControl
    {
        /// <summary>
        /// Loads InstallCompletePageView.xaml; named elements stay null until this runs.
        /// </summary>
        public InstallCompletePageView()
        {
            InitializeComponent();
        }
    }
}
