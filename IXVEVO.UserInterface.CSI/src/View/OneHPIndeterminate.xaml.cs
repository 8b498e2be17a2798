using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for OneHPIndeterminate.xaml
    /// </summary>
    public partial class OneHPIndeterminate : UserControl
    {
        public OneHPIndeterminate()
        {
            // Until this loads the XAML, the named fields UL, UR, LL and LR are null.
            InitializeComponent();
        }
    }
}
