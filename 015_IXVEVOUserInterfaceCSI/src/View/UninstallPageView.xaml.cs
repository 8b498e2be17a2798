using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for UninstallPageView.xaml
    /// </summary>
    public partial class UninstallPageView : UserControl
    {
        /// <summary>
        /// The constructor only loads the XAML; the buttons and checkbox have no handlers in this
        /// file.
        /// </summary>
        public UninstallPageView()
        {
            InitializeComponent();
        }

       
    }
}
