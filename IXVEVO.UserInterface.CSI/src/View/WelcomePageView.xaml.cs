using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for WelcomePageView.xaml
    /// </summary>
    public partial class WelcomePageView : UserControl
    {
        /// <summary>
        /// Construction only loads the view.
        /// </summary>
        public WelcomePageView()
        {
            InitializeComponent();
        }

       
    }
}
