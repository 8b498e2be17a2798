/*
 * Code-behind for a page whose rich text box blocks editing keys and scrolls a page at a time on
 * Up and Down, while its action events are passed on to PageActions.Run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for internetconnectionusagepage.xaml
    /// </summary>
    public partial class InternetConnectionUsagePageView : UserControl
    {
        public InternetConnectionUsagePageView()
        {
            InitializeComponent();
        }

        private void rtbICU_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only arrows, Home, End, Page Down (Next), Page Up (Prior) and Tab stay unhandled;
            // typing, deleting and every other key is swallowed here.
            if (e.Key != Key.Down && e.Key != Key.Up && e.Key != Key.Left && e.Key != Key.Right &&
                e.Key != Key.Home && e.Key != Key.End && e.Key != Key.Next && e.Key != Key.Prior && e.Key != Key.Tab)
                e.Handled = true;

            switch (e.Key)
            {
                    // Scroll pages with up/down arrows
                case Key.Down:
                    rtbICU.PageDown();
                    break;

                case Key.Up:
                    rtbICU.PageUp();
                    break;
            }
        }

        /// <summary>
        /// Sender and event args go unchanged to the shared runner.
        /// </summary>
        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
