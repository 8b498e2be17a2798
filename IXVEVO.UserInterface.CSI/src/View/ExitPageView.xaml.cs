using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for ExitPageView.xaml
    /// </summary>
    public partial class ExitPageView : UserControl
    {
        /// <summary>
        /// Loads ExitPageView.xaml; named elements stay null until this runs.
        /// </summary>
        public ExitPageView()
        {
            InitializeComponent();
        }
    }
}
