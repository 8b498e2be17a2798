using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for NavigationPageView.xaml
    /// </summary>
    public partial class NavigationPageView : UserControl
    {
        /// <summary>
        /// Loads NavigationPageView.xaml; named elements stay null until this runs.
        /// </summary>
        public NavigationPageView()
        {
            InitializeComponent();
        }
    }
}
