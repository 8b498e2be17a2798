/*
 * Code-behind for manual SSID entry. Each text edit turns spaces into non-breaking spaces, and
 * then the WifiManualSSIDPageViewModel in DataContext re-evaluates Next. A CanExecute handler
 * blocks a command, and OnAction forwards routed events.
 */
using IXVEVO.UserInterface.CSI.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System;



namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for WifiManualSSIDPageView.xaml
    /// </summary>
    public partial class WifiManualSSIDPageView: UserControl
    {
        public WifiManualSSIDPageView()
        {
            InitializeComponent();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // Assigning Text moves the caret, so it is saved first. Each space is swapped for
            // exactly one character, so the old index still fits: a caret at 3 in "my net" stays
            // at 3.
            int caret = txt.CaretIndex;
            txt.Text = txt.Text.Replace(' ','\u00A0');
            txt.CaretIndex = caret;
            
            WifiManualSSIDPageViewModel vm = (WifiManualSSIDPageViewModel)DataContext;
            
            vm.EnableNext();

        }

        /// <summary>
        /// Reports the bound command as unavailable and marks the event handled, so routing stops
        /// here.
        /// </summary>
        private void CommandBinding_DontExecuteMe(object sender, CanExecuteRoutedEventArgs e)
        {
                e.CanExecute = false;
                e.Handled = true;
         }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
