/*
 * Closing window: it takes the product title, mirrors its layout for right-to-left UI cultures,
 * and offers a modal info dialog, external links and a close button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Threading;

namespace RALNELIA
{
    public partial class ThankYou : Window
    {
        public ThankYou()
        {
            InitializeComponent();
            Title = App.product;
            
            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
                FlowDirection = FlowDirection.RightToLeft;
        }

        private void ReadMoreInfo(object sender, RoutedEventArgs e)
        {
            RALNELIA.ReadMoreProdStudyInfo readmore = new RALNELIA.ReadMoreProdStudyInfo();
            readmore.ShowDialog();
        }

        private void hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // The link opens through the shell. Setting Handled keeps WPF from also navigating.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void FinishedButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
