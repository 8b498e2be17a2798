/*
 * Code-behind for the WPS choice page: it builds the view from its markup and hands any event
 * bound to OnAction unchanged to PageActions.Run.
 */
using System.Windows;
namespace IXVEVO.UserInterface.CSI.View {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// WPSChoicePageView
    /// </summary>
    public partial class WPSChoicePageView : UserControl {
        
        /// <summary>
        /// WPSChoicePageView
        /// </summary>
        public WPSChoicePageView() {
            this.InitializeComponent();
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
