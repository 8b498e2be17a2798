using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// The install manager's errors.
    /// </summary>
    public partial class ErrorPageView : UserControl
    {
        public ErrorPageView()
        {
            InitializeComponent();
        }
    }
}
