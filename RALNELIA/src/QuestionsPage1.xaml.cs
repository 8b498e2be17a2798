using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Threading;

namespace RALNELIA
{
    public partial class QuestionsPage1 : Window
    {
        /// <summary>
        /// Each flag becomes true after its handler first runs. From then on, a new choice first
        /// hides every question below it, then shows the ones the new answer needs.
        /// </summary>
        public bool whereSelected = false;
        public bool countryCodeSelected = false;
        /// <summary>
        /// True while the combo boxes are being filled. The SelectionChanged handlers return at
        /// once, so they don't react to the selections made during setup.
        /// </summary>
        public bool initForm = true;

        public QuestionsPage1()
        {
            InitializeComponent();
            Title = App.product;

            // Mirror the layout when the current thread's UI culture is right-to-left.
            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
                FlowDirection = FlowDirection.RightToLeft;

            // Turn off submit button until voting criteria is met
            SubmitButton.Visibility = Visibility.Visible;
            // Only ActivateProceedButton enables it again, once the answers meet the rule for the
            // chosen location type.
            SubmitButton.IsEnabled = false;

            // Initialize combo boxes
            InitializeComboBoxes();
        }

        /// <summary>
        /// Clears the shared answers and fills the location list. Item 0 is the select prompt, item
        /// 1 is the OS locale's entry, then come the system's country names. Must finish before
        /// initForm turns false.
        /// </summary>
        public bool InitializeComboBoxes()
        {
            // Initialize app global voting criteria
            App.typeCountryCode = "";       // country code of system
            // Zero is below every threshold of 2 checked later, so an unanswered question never
            // qualifies.
            App.typeWhere = 0;              // but place for printer index
            App.typePeople = 0;             // people using printers
            App.typePrinters = 0;           // number of printers supported
            App.typeIndustry = 0;           // industry provider supports
            App.typeUsed = 0;               // how long provider supported printers

            // Build Where is printer located combo box using resource file
            ComboBoxItem item = new ComboBoxItem();
            // Index 0 stays the prompt; the handlers treat index 0 as no choice made.
            item.Content = RALNELIA.Resources.Resource.SelectText;
            WhatIsLocationBoxChoices.Items.Add(item);

            // Get list of countries based on system locale
            SystemLocaleList instance = SystemLocaleList.GetInstance();
            instance.EnumSystemLocale();

            // Country Name, including code and language
            string countryName = "";
            string countryLanguage = "";

            instance.GetOSLocaleCode(ref countryName, ref countryLanguage);
            item = new ComboBoxItem();
            item.Content = countryLanguage;
            WhatIsLocationBoxChoices.Items.Add(item);

            // Get list of country names supported by this system
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            instance.GetCountryNamesList(ref list);
            foreach (string listCountryName in list)
            {
                item = new ComboBoxItem();
                item.Content = listCountryName;
                WhatIsLocationBoxChoices.Items.Add(item);
            }


            // The other questions: the select prompt (value 0), then each choice of its enum
            FillChoices(WhereBoxChoices, typeof(WhereTypes), "WhereType", v => new ComboBoxData { WhereType = (WhereTypes)v });
            FillChoices(PrintersBoxChoices, typeof(PrintersTypes), "PrintersType", v => new ComboBoxData { PrintersType = (PrintersTypes)v });
            FillChoices(PeopleBoxChoices, typeof(PeopleTypes), "PeopleType", v => new ComboBoxData { PeopleType = (PeopleTypes)v });
            FillChoices(UsedBoxChoices, typeof(UsedTypes), "UsedType", v => new ComboBoxData { UsedType = (UsedTypes)v });
            FillChoices(IndustryBoxChoices, typeof(IndustryTypes), "IndustryType", v => new ComboBoxData { IndustryType = (IndustryTypes)v });

            // Raises SelectionChanged, which is ignored because initForm is still true.
            WhatIsLocationBoxChoices.SelectedIndex = 0;
            WhatIsLocationBoxChoices.SelectedItem = 0;
            initForm = false;
            return true;
        }

        /// <summary>
        /// Adds the prompt and one item per member of choices, shown by its localized description;
        /// the selected value is the member's number, read from the item's ComboBoxData.
        /// </summary>
        private static void FillChoices(ComboBox box, Type choices, string valueProperty, Func<int, ComboBoxData> data)
        {
            box.SelectedValuePath = "Tag." + valueProperty;
            box.Items.Add(new ComboBoxItem { Content = RALNELIA.Resources.Resource.SelectText, Tag = data(0) });
            foreach (FieldInfo choice in choices.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                LocalizableDescriptionAttribute description = (LocalizableDescriptionAttribute)choice.GetCustomAttributes(typeof(LocalizableDescriptionAttribute), false)[0];
                box.Items.Add(new ComboBoxItem { Content = description.Description, Tag = data((int)choice.GetValue(null)) });
            }
        }

        private void hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Opens the link's URI through the shell's default handler. Handled stops the event
            // from routing further.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

       private void SubmitButton_Click(object sender, RoutedEventArgs e)
       {
            // Set before closing. Cancel and the close box leave it unchanged, so it tells a
            // submit apart from a dismissal.
            App.questionSubmitBtnClicked = true;
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void WhatIsLocationBoxChoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Skips selections made while the list is being filled.
            if (initForm == true)
                return;

            // Have location been chosen before this chosen?
            if (countryCodeSelected == true)
            {
                // Blank out previous choice and get ready for new choice
                WhereBlock1.Visibility = Visibility.Hidden;
                WhereBoxChoices.Visibility = Visibility.Hidden;

                PrintersBlock1.Visibility = Visibility.Hidden;
                PrintersBoxChoices.Visibility = Visibility.Hidden;

                PeopleBlock1.Visibility = Visibility.Hidden;
                PeopleBoxChoices.Visibility = Visibility.Hidden;

                UsedBlock1.Visibility = Visibility.Hidden;
                UsedBoxChoices.Visibility = Visibility.Hidden;

                IndustryBlock1.Visibility = Visibility.Hidden;
                IndustryBoxChoices.Visibility = Visibility.Hidden;
            }

            /// Get country code based on selected language
            string language = (string)((ComboBoxItem)WhatIsLocationBoxChoices.SelectedItem).Content;

            SystemLocaleList instance = SystemLocaleList.GetInstance();
            string countryCode = "";
            instance.GetCountryCode(language, ref countryCode);
            // Stored even for the prompt at index 0; the else branch below clears it again.
            App.typeCountryCode = countryCode;

            // Only the first item of the location combo box is selected, which means reset the form with the remaining combo boxes
            // Make proceed button not ready to activate yet
            if (WhatIsLocationBoxChoices.SelectedIndex != 0)
            {
                WhereBlock1.Visibility = Visibility.Visible;
                WhereBoxChoices.Visibility = Visibility.Visible;
                // May raise WhereBoxChoices_SelectionChanged, which shows the next questions.
                WhereBoxChoices.SelectedIndex = 0;
            }
            else
            {
                App.typeCountryCode = "";       // have to reset because it has been set
                App.typeWhere = 0;              // have to reset because it has been set
                App.typeIndustry = 0;           // have to reset because it has been set
                App.typePeople = 0;             // have to reset because it has been set
                App.typePrinters = 0;           // have to reset because it has been set
                App.typeUsed = 0;               // have to reset because it has been set
                // Back on the prompt: clear every answer and lock the submit button.
                ActivateProceedButton(false);
            }

            countryCodeSelected = true;
        }

        private void WhereBoxChoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (initForm == true)
                return;

            // Have location been chosen before this chosen?
            if (whereSelected == true)
            {
                // Blank out previous choice and get ready for new choice
                PrintersBlock1.Visibility = Visibility.Hidden;
                PrintersBoxChoices.Visibility = Visibility.Hidden;

                PeopleBlock1.Visibility = Visibility.Hidden;
                PeopleBoxChoices.Visibility = Visibility.Hidden;

                UsedBlock1.Visibility = Visibility.Hidden;
                UsedBoxChoices.Visibility = Visibility.Hidden;

                IndustryBlock1.Visibility = Visibility.Hidden;
                IndustryBoxChoices.Visibility = Visibility.Hidden;
            }

            // After we compare something, reset value
            App.typeWhere = (int)WhereBoxChoices.SelectedValue;
            // The questions below start again on their prompts, which never qualify.
            ActivateProceedButton(false);

            // Index 1 asks only printers. Index 2 asks printers, time used and industry. Index 3
            // asks people and industry. Any other index clears the later answers.
            if (WhereBoxChoices.SelectedIndex == 1)
            {
                PrintersBlock1.Visibility = Visibility.Visible;
                PrintersBoxChoices.Visibility = Visibility.Visible;
                PrintersBoxChoices.SelectedIndex = 0;
            }
            else if (WhereBoxChoices.SelectedIndex == 2)
            {
                PrintersBlock1.Visibility = Visibility.Visible;
                PrintersBoxChoices.Visibility = Visibility.Visible;
                PrintersBoxChoices.SelectedIndex = 0;
                UsedBlock1.Visibility = Visibility.Visible;
                UsedBoxChoices.Visibility = Visibility.Visible;
                UsedBoxChoices.SelectedIndex = 0;
                IndustryBlock1.Visibility = Visibility.Visible;
                IndustryBoxChoices.Visibility = Visibility.Visible;
                IndustryBoxChoices.SelectedIndex = 0;
            }
            else if (WhereBoxChoices.SelectedIndex == 3)
            {
                PeopleBlock1.Visibility = Visibility.Visible;
                PeopleBoxChoices.Visibility = Visibility.Visible;
                PeopleBoxChoices.SelectedIndex = 0;
                IndustryBlock1.Visibility = Visibility.Visible;
                IndustryBoxChoices.Visibility = Visibility.Visible;
                IndustryBoxChoices.SelectedIndex = 0;
            }
            else
            {
                App.typeIndustry = 0;           // have to reset because it has been set
                App.typePeople = 0;             // have to reset because it has been set
                App.typePrinters = 0;           // have to reset because it has been set
                App.typeUsed = 0;               // have to reset because it has been set
                ActivateProceedButton(false);
            }

            whereSelected = true;
        }

        private void PrintersBoxChoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (initForm == true)
                return;

            // After we compare something, reset value
            App.typePrinters = (int)PrintersBoxChoices.SelectedValue;

            // Each handler rechecks the whole rule for the current where choice, since any of its
            // answers may be the last one set. Example for index 2: printers 3, used 2, industry 1
            // fails; changing industry to 2 then passes.
            if (WhereBoxChoices.SelectedIndex == 1)
            {
                if (App.typePrinters >= 2)
                    ActivateProceedButton(true);
                else
                    ActivateProceedButton(false);
            }
            else if (WhereBoxChoices.SelectedIndex == 2)
            {
                if (App.typePrinters >= 2 && App.typeUsed >= 2 && App.typeIndustry >= 2)
                    ActivateProceedButton(true);
                else
                    ActivateProceedButton(false);
            }
        }

        private void PeopleBoxChoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (initForm == true)
                return;

            // After we compare something, reset value
            App.typePeople = (int)PeopleBoxChoices.SelectedValue;

            // People only counts when the where index is 3; for other where choices the button is
            // left as it is.
            if (WhereBoxChoices.SelectedIndex == 3)
            {
                if (App.typePeople >= 2 && App.typeIndustry >= 2)
                    ActivateProceedButton(true);
                else
                    ActivateProceedButton(false);
            }
        }

        private void UsedBoxChoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (initForm == true)
                return;

            // After we compare something, reset value
            App.typeUsed = (int)UsedBoxChoices.SelectedValue;

            if (WhereBoxChoices.SelectedIndex == 2)
            {
                if (App.typePrinters >= 2 && App.typeUsed >= 2 && App.typeIndustry >= 2)
                    ActivateProceedButton(true);
                else
                    ActivateProceedButton(false);
            }
        }
        
        private void IndustryBoxChoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (initForm == true)
                return;

            // After we compare something, reset value
            App.typeIndustry = (int)IndustryBoxChoices.SelectedValue;

            if (WhereBoxChoices.SelectedIndex == 2)
            {
                if (App.typePrinters >= 2 && App.typeUsed >= 2 && App.typeIndustry >= 2)
                    ActivateProceedButton(true);
                else
                    ActivateProceedButton(false);
            }
            else if (WhereBoxChoices.SelectedIndex == 3)
            {
                if (App.typePeople >= 2 && App.typeIndustry >= 2)
                    ActivateProceedButton(true);
                else
                    ActivateProceedButton(false);
            }
        }


        /// <summary>
        /// The only place that enables the submit button.
        /// </summary>
        private void ActivateProceedButton(bool IsOkToProceed)
        {
            // Selection process is over, turn on/off  proceed button if value is
            // all the replies are somewhat positive
            if (IsOkToProceed == true)
                SubmitButton.IsEnabled = true;
            else
                SubmitButton.IsEnabled = false;
        }
    }
}
