/*
 * Code-behind for a page whose rich text box accepts only navigation keys, scrolls a page at a
 * time on Up and Down, and opens clicked hyperlinks with the operating system; action events go to
 * PageActions.Run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Diagnostics;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for PrepareToInstallPageView.xaml
    /// </summary>
    public partial class PrepareToInstallPageView : UserControl
    {
        public PrepareToInstallPageView()
        {
            InitializeComponent();
        }
        
        private void rtbEnviroInfo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Keys other than arrows, Home, End, Page Up, Page Down and Tab are marked handled, so
            // they never edit the box.
            if (e.Key != Key.Down && e.Key != Key.Up && e.Key != Key.Left && e.Key != Key.Right &&
                e.Key != Key.Home && e.Key != Key.End && e.Key != Key.Next && e.Key != Key.Prior && e.Key != Key.Tab)
                e.Handled = true;

            switch (e.Key)
            {
                    // Scroll pages with up/down arrows
                case Key.Down:
                    rtbEnviroInfo.PageDown();
                    break;

                case Key.Up:
                    rtbEnviroInfo.PageUp();
                    break;
            }
        }

        private void rtbEnviroInfo_Click(object sender, RoutedEventArgs e) 
        {
	        // Clicks that did not start on a Hyperlink are ignored; for a hyperlink, its
	        // NavigateUri string is passed to Process.Start.
	        Hyperlink h = e.OriginalSource as Hyperlink;
            if (h != null)
            {
                Process.Start(h.NavigateUri.ToString());
            }
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
