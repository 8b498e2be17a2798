using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Resources;
using RALNELIA.Resources;
using RALNELIA.UIData;
using Com.HP.App.HPTools;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.Serialization;  // needed for XML serialization and de-serialization

namespace RALNELIA
{
    /// <summary>
    /// Interaction logic for SurveyWelcome.xaml
    /// </summary>
    public partial class SurveyWelcome : Window
    {
        public SurveyWelcome()
        {
            InitializeComponent();

            Title = App.product;
            
            //sets the flow direction for Hebrew and Arabic.
            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                // Decided once at construction; a later UI culture change does not flip this
                // window.
                FlowDirection = FlowDirection.RightToLeft;
            }
            
        }//end class constructor

        // opens External Hyperlink (in Hebrew and Arabic, the actual text will be on the left and the hyperlink on the right)
        private void hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Opens the link outside the window; Handled stops further handling of the navigation.
            System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }// end hyperlink_RequestNavigate

        /// <summary>
        /// Modal; blocks until the read-more window closes.
        /// </summary>
        private void ReadMoreInfo(object sender, RoutedEventArgs e)
        {
            ReadMoreProdStudyInfo readmore = new ReadMoreProdStudyInfo();
            readmore.ShowDialog();
        }//end ReadMoreInfo

        // if hitting Next Button, closes the Survey Welcome window and brings up the survey questions
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            // The next page is built before this window closes and shown modally after, so this
            // handler returns only once page 1 is dismissed.
            QuestionsPage1 page1 = new QuestionsPage1();
            Close();
            page1.ShowDialog();
        } //end NextButton_Click


        // if clicked Cancel Button, closes Survey Welcome Window
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        } //end CancelButton_Click

    }
}
