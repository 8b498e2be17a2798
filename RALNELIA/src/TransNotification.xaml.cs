/*
 * Lets the user pick how sending is handled and writes the choice to App.notifyTransmission and
 * App.transmitApproved when Continue is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Threading;

namespace RALNELIA
{
    public partial class TransNotification : Window
    {
        public bool initForm = true;

        public TransNotification()
        {
            InitializeComponent();
            Title = App.product;

            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
                FlowDirection = FlowDirection.RightToLeft;

            // This is set only after InitializeComponent. Checked events raised while the XAML
            // loads therefore return early and leave Continue unchanged.
            initForm = false;
        }

        private void TransChoices_Checked(object sender, RoutedEventArgs e)
        {
            if (initForm == true)
                return;

            TransContinue.IsEnabled = true;
        }

        private void ReadMoreInfo(object sender, RoutedEventArgs e)
        {
            RALNELIA.ReadMoreProdStudyInfo readmore = new RALNELIA.ReadMoreProdStudyInfo();
            readmore.ShowDialog();
        }

        private void TransContinue_Click(object sender, RoutedEventArgs e)
        {
            // TransNoShow sets notify on and approval off. TransYesNoShow sets approval on and
            // notify off. TransYesShow sets both on. With none checked, both flags keep their
            // earlier values and the window still closes.
            if( TransNoShow.IsChecked == true )
            {
                App.notifyTransmission = true;
                App.transmitApproved = false;
            }
            else if( TransYesNoShow.IsChecked == true )
            {
                App.notifyTransmission = false;
                App.transmitApproved = true;
            }
            else if (TransYesShow.IsChecked == true)
            {
                App.transmitApproved = true;
                App.notifyTransmission = true;
            }

            this.Close();
        }

    }
}
