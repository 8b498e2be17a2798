/*
 * Shows the preparing-to-install page. It can load a content file into a RichTextBox, and it runs
 * the install manager's prepare step as a blocking async action. LoadEnviroInfo takes the
 * RichTextBox from the routed event and, when ShowPrepareToInstallContent is set, hands the
 * configured file to LoadFile, which also decides whether Next is enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using IXVEVO.CommonTools.CSI;
using System.Windows.Automation;
using Caliburn.PresentationFramework.Actions;
using CommonServiceLocator;
using System.Linq.Expressions;
using System.IO;


namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class PrepareToInstallPageViewModel : CSIPageViewModelBase
    {
        #region Constructor(s)/Destructor

        public PrepareToInstallPageViewModel()
        {
            
            InstallPhase = InstallPhaseType.PrepareToInstall;
            NextButtonFunction = ButtonFunctionType.Hidden;
            m_pageName = "PreparingToInstallPage";
            IsPrepareToInstallInProgress = true;
        }

        #endregion

        #region Properties

        #endregion

        #region Overloaded/Overridden/Abstract

        #endregion

        #region Actions

        /// <summary>
        /// Throws ApplicationException unless the event source is a RichTextBox; the file is loaded
        /// only when the install manager asks for the content.
        /// </summary>
        public void LoadEnviroInfo(RoutedEventArgs eventArgs)
        {
            RichTextBox rtb = eventArgs.Source as RichTextBox;
            if (rtb == null)
            {
                throw new System.ApplicationException("Source of RoutedEvent is not a RichTextBox");
            }

            if (this.InstallManager.ShowPrepareToInstallContent)
                LoadFile(this.InstallManager.InstallationInfo.PrepareToInstallContentLaunchItem.FileName, rtb);
        }


        /// <summary>
        /// A null or empty name throws ArgumentNullException, and a missing file disables Next and
        /// loads nothing. The range spans the whole document, so Load replaces any existing
        /// content. The format comes from the extension, compared case-insensitively: .xaml and
        /// .rtf select those formats, and anything else, such as .txt, loads as plain text.
        /// </summary>
        void LoadFile(string filename, RichTextBox richTextBox)
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException();
            }

            if (!File.Exists(filename))
            {
                HasNextEnabled = false;
            }

            else
            {
                HasNextEnabled = true;
                using (FileStream fileStream = File.OpenRead(filename))
                {
                    TextRange range = new TextRange(
                    richTextBox.Document.ContentStart,
                    richTextBox.Document.ContentEnd);

                    string dataFormat = DataFormats.Text;
                    string extension = System.IO.Path.GetExtension(filename);
                    
                    if (0 == string.Compare(extension, ".xaml", true))
                    {
                        dataFormat = DataFormats.Xaml;
                    }

                    else if (0 == string.Compare(extension, ".rtf", true))
                    {
                        dataFormat = DataFormats.Rtf;
                    }

                    range.Load(fileStream, dataFormat);
                }
            }
        }

        [AsyncAction(BlockInteraction = true)]
        public void UpdateProgress()
        {
                // Subscribing comes first so events raised during PrepareToInstall reach this
                // page; any exception is logged and not rethrown.
                try
                {
                    SubscribeToInstMgrPrepareToInstallEvents();
                    ReturnStatusType retCode = this.InstallManager.PrepareToInstall(true);
                }
                catch (Exception exc)
                {
                    Logger.LogError("U/I UpdateProgress Exception: " + exc.Message, LogCat.InstallManager);
                    
                }
        }

        public bool ShowEnviroText
        {
            get 
            {
                return this.InstallManager.ShowPrepareToInstallContent;
            }
        }

        #endregion

        # region Unit Test Support and Validation
        override internal bool IsValid()
        {
            return true;
        }
        #endregion
    }
}
