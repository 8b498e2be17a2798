/*
 * Code-behind that only loads the status animation page's XAML layout and declares no handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
	/// <summary>
	/// Interaction logic for StatusAnimationPage.xaml
	/// </summary>
    public partial class StatusAnimationPage : UserControl
    {
        public StatusAnimationPage()
        {
            this.InitializeComponent();
        }
    }
}
