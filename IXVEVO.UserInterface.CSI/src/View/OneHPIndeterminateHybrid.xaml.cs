/*
 * Code-behind for a WPF user control whose content comes entirely from its paired XAML.
 */
namespace IXVEVO.UserInterface.CSI.View
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for OneHPIndeterminateHybrid.xaml
    /// </summary>
    public partial class OneHPIndeterminateHybrid : UserControl
    {
        public OneHPIndeterminateHybrid()
        {
            // Without this call, the control shows none of its XAML-declared elements.
            InitializeComponent();
        }
    }
}
