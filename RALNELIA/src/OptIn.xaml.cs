using System.Threading;
using System.Windows;
using RALNELIA.UIData;

namespace RALNELIA
{
    /// <summary>
    /// Asks whether the user takes part in the product study. Taking part sets App.optedIn and the
    /// future-contact answers, then leads on to the transmission notice, the survey (its welcome
    /// window, whose Next opens the questions) and the thank-you window.
    /// </summary>
    public partial class OptIn : Window
    {
        /// <summary>
        /// The window's answers.
        /// </summary>
        public class OptInChoice : OptInData
        {
        }

        private readonly OptInChoice m_choice = new OptInChoice();

        public OptIn()
        {
            InitializeComponent();
            Title = App.product;
            DataContext = m_choice;

            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
                FlowDirection = FlowDirection.RightToLeft;
        }

        private void Choice_Checked(object sender, RoutedEventArgs e)
        {
            ContinueButton.IsEnabled = true;
        }

        private void ReadMoreInfo(object sender, RoutedEventArgs e)
        {
            ReadMoreProdStudyInfo readmore = new ReadMoreProdStudyInfo();
            readmore.ShowDialog();
        }

        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            App.optedIn = m_choice.Participate;
            if (App.optedIn)
            {
                App.futureParticipate = FutureParticipate.IsChecked == true;
                App.futureContact = FutureContact.IsChecked == true;
                App.futureAssociate = FutureAssociate.IsChecked == true;
                App.futureEmail = FutureEmail.Text;

                Hide();
                new TransNotification().ShowDialog();
                new SurveyWelcome().ShowDialog();
                new ThankYou().ShowDialog();
            }
            Close();
        }
    }
}
