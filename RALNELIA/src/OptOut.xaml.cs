using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Resources;
using RALNELIA.Resources;

namespace RALNELIA
{
   /// <summary>
   /// Interaction logic for OptOut.xaml
   /// </summary>
   public partial class OptOut : Window
   {
      public OptOut()
      {
          InitializeComponent();

          Title = App.product;

          //sets the flow direction for Hebrew and Arabic.
          if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
          {
              FlowDirection = FlowDirection.RightToLeft;
          }
      }

       // read more info
       private void ReadMoreInfo(object sender, RoutedEventArgs e)
       {
           ReadMoreProdStudyInfo readmore = new ReadMoreProdStudyInfo();
           // Modal: returns only after the read-more window closes.
           readmore.ShowDialog();
       }//end ReadMoreInfo

       // opens External Hyperlink  (in Hebrew and Arabic, the actual text will be on the left and the hyperlink on the right)
       private void hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
       {
          // Opens the link outside the window; marking the event handled stops further handling of
          // the navigation.
          System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));  
          e.Handled = true;
       }//end hyperlink_RequestNavigate

      private void StopButton_Click(object sender, RoutedEventArgs e)
      {
        // Closing the window any other way leaves App.optedIn as it was.
        App.optedIn = false;
         Close();

      } //end StopButton_Click

      private void ContinueButton_Click(object sender, RoutedEventArgs e)
      {
         App.optedIn = true;
         Close();
      } //end ContinueButton_Click
   }//end class


}//end namespace
