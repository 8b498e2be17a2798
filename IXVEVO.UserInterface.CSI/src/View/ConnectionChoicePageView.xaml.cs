using UIStrings = IXVEVO.UserInterface.CSI.ContentStrings.UIStrings;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for ConnectionChoicePageView.xaml
    /// </summary>
    public partial class ConnectionChoicePageView : UserControl
    {
        public ConnectionChoicePageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the focus on the MacTextBox and automatically move the first character.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioMac_TextInput(object sender, TextCompositionEventArgs e)
        {
            // The box must be focusable before Focus is called, or focus will not move to it.
            MacTextBox.Focusable = true;
            MacTextBox.Focus();
            Keyboard.Focus(MacTextBox);
            // The keystroke arrived on radioMac, not the box, so it is copied in; this replaces
            // any earlier text with that one character.
            MacTextBox.Text = e.Text;
            // Puts the caret after the text so further typing appends instead of landing before
            // it.
            MacTextBox.CaretIndex = MacTextBox.Text.Length + 1;
        }

        /// <summary>
        /// Sets the focus on the HostNameTextBox and automatically move the first character.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioHost_TextInput(object sender, TextCompositionEventArgs e)
        {
            HostNameTextBox.Focusable = true;
            HostNameTextBox.Focus();
            Keyboard.Focus(HostNameTextBox);
            // Same as for MacTextBox: any earlier host name is overwritten by the typed character.
            HostNameTextBox.Text = e.Text;
            HostNameTextBox.CaretIndex = HostNameTextBox.Text.Length + 1;
        }

        /// <summary>
        /// Sets the focus on the IPAddressTextBox and automatically move the first character.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioIP_TextInput(object sender, TextCompositionEventArgs e)
        {
            IPAddressTextBox.Focusable = true;
            IPAddressTextBox.Focus();
            Keyboard.Focus(IPAddressTextBox);
            // Same as for MacTextBox: any earlier address is overwritten by the typed character.
            IPAddressTextBox.Text = e.Text;
            IPAddressTextBox.CaretIndex = IPAddressTextBox.Text.Length + 1;
        }

        /// <summary>
        /// sets the radio button for all devices when they are seraching for a wired printer. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioWired_Click(object sender, RoutedEventArgs e)
        {
            // Runs on every click, so choosing wired again re-checks radioAll.
            radioAll.IsChecked = true;
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
