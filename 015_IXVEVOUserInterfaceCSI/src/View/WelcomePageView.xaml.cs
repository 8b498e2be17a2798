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
        /// The view is an empty Grid, and construction only loads it.
        /// </summary>
        public WelcomePageView()
        {
            InitializeComponent();
        }

       
    }
}
