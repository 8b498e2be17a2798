using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Asks the user to unplug the network cable.
    /// </summary>
    public partial class DisconnectEthernetPageView : UserControl
    {
        public DisconnectEthernetPageView()
        {
            InitializeComponent();
        }
    }
}
