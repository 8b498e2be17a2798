/*
 * Backs a wizard page that shows an information document in a rich text box. The constructor
 * enables Back, hides Next and lets Tab move to the navigation buttons. When the view loads, one
 * command asks it to focus the Back button, and another loads the installation's launch item file
 * into the rich text box. LoadFile picks the load format from the file extension. Each page load
 * sets the previous page after the base load runs, and the page always reports itself valid.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Caliburn.PresentationFramework.Filters;
using IXVEVO.InstallManager.CSI;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class FiViSpyInfoPageViewModel : CSIPageViewModelBase
    {

    #region Events

        public FiViSpyInfoPageViewModel()
        {
            HasBackEnabled = true;
            NavigationButtonToHighlight = "InstallSoftware";
            NextButtonFunction = ButtonFunctionType.Hidden;
            m_pageName = "FiViSpyInfoPage";
            //Set AllowMoveToNavigationPage to be true to ensure Tab works correctly between Nav buttons and FiViSpy
            AllowMoveToNavigationPage = true;
        }
        
        /// <summary>
        /// Called when the page loads
        /// </summary>
        /// <param name="eventArgs">the event args</param>
        [Command]
        public void OnLoaded(RoutedEventArgs eventArgs)
        {
            // Any Control is accepted as the source; a source that is not a Control throws
            // ApplicationException.
            Control text = eventArgs.Source as Control;

            if (text != null)
            {
                RaisePropertyChanged("SetFocusToBackButton");
            }
            else
            {
                throw new ApplicationException("Source of RoutedEvent is not a RichTextBox");
            }
        }


        [Command]
        public void LoadFiViSpyInfo(RoutedEventArgs eventArgs)
        {
            RichTextBox text = eventArgs.Source as RichTextBox;

            if (text != null)
            {
                // A null or empty file name makes LoadFile throw ArgumentNullException. A missing
                // file only shows a message box and leaves the box's content unchanged.
                LoadFile(InstallManager.InstallationInfo.FiViSpiInfoLaunchItem.FileName, text);
            }
            else
            {
                throw new ApplicationException("Source of RoutedEvent is not a RichTextBox");
            }
        }
    
        #endregion

        #region helpers

        /// <summary>
        /// Loads RTF/XAML/TXT content from the specified file into the specified RTB.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="richTextBox"></param>
        private static void LoadFile(string filename, RichTextBox richTextBox)
        {
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException();
            }

            if (!File.Exists(filename))
            {
                MessageBox.Show("File Doesn't Exist");
                return;
            }

            using (FileStream fileStream = File.OpenRead(filename))
            {
                // The range covers the whole document, so Load replaces the existing content
                // instead of appending to it.
                TextRange documentTextRange = new TextRange(richTextBox.Document.ContentStart,
                                                            richTextBox.Document.ContentEnd);
                string txtType = DataFormats.Text;
                string ext = Path.GetExtension(filename);
                // The comparison ignores case, so "Info.RTF" loads as Rtf. ".txt", any other
                // extension, or no extension keeps the plain text format.
                if (String.Compare(ext, ".xaml", true) == 0)
                {
                    txtType = DataFormats.Xaml;
                }
                else if (String.Compare(ext, ".rtf", true) == 0)
                {
                    txtType = DataFormats.Rtf;
                }
                documentTextRange.Load(fileStream, txtType);
            }
        }

        #endregion
        
        /// <summary>
        /// whether or not this page is valid
        /// </summary>
        /// <returns></returns>
        internal override bool IsValid()
        {
            return true;
        }

        #region page events

        /// <summary>
        /// This calls the base 
        /// </summary>
        public override void OnPageLoad()
        {

            base.OnPageLoad();
            // This is assigned after base.OnPageLoad on every load, so it is the value that stands
            // once the page has loaded.
            this.PreviousPage = "AgreeToInstallPage";

        }

        #endregion
    }
}
