/*
 * Code-behind for the WPS printer-button page; it only loads its markup and declares no event
 * handlers of its own.
 */
namespace IXVEVO.UserInterface.CSI.View {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// WPSPrinterButtonPageView
    /// </summary>
    public partial class WPSPrinterButtonPageView : UserControl {
        
        /// <summary>
        /// WPSPrinterButtonPageView
        /// </summary>
        public WPSPrinterButtonPageView() {
            this.InitializeComponent();
        }
    }
}
