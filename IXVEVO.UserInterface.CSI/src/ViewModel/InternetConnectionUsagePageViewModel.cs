/*
 * Shows a document about internet connection use in a RichTextBox. LoadICU takes the RichTextBox
 * from the routed event, and LoadFile fills it from the file named by InternetInfoLaunchItem,
 * choosing the format from the file's extension. Back returns to SoftwareToInstallPage.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class InternetConnectionUsagePageViewModel : CSIPageViewModelBase
    {
		public InternetConnectionUsagePageViewModel()
		{
			HasBackEnabled = true;
			NavigationButtonToHighlight = "InstallSoftware";
			NextButtonFunction = ButtonFunctionType.Hidden;
			m_pageName = "InternetConnectionUsagePage";
			AllowMoveToNavigationPage = true;
		}

		public void OnLoaded(RoutedEventArgs eventArgs)
		{
			// presently assuming routed events (OnLoaded etc.) pass the UI control as the source of the event
			Control richTextBox = eventArgs.Source as Control;
			if (richTextBox != null)
			{
				// The notification asks the view to focus the Back button; a source that is not a
				// Control throws instead.
				RaisePropertyChanged("SetFocusToBackButton");
			}
			else
			{
				throw new ApplicationException("Source of RoutedEvent is not a RichTextBox");
			}
		}

		public void LoadICU(RoutedEventArgs eventArgs)
		{
			// presently assuming routed events (OnLoaded etc.) pass the UI control as the source of the event
			RichTextBox richTextBox = eventArgs.Source as RichTextBox;
			if (richTextBox != null)
			{
				LoadFile(InstallManager.InstallationInfo.InternetInfoLaunchItem.FileName, richTextBox);
			}
			else
			{
				throw new ApplicationException("Source of RoutedEvent is not a RichTextBox");
			}
		}

		static void LoadFile(string filename, RichTextBox richTextBox)
		{
			if (string.IsNullOrEmpty(filename))
			{
				// An empty or null file name throws, while a missing file only shows a message box
				// and leaves the box unchanged.
				throw new System.ArgumentNullException();
			}
			if (File.Exists(filename))
			{
				using (FileStream fs = File.OpenRead(filename))
				{
					// The range spans the whole document, so loading replaces all existing
					// content.
					TextRange range = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
					string dataFormat = DataFormats.Text;
					string ext = Path.GetExtension(filename);
					// The match ignores case. "Info.RTF" loads as RTF and ".xaml" loads as XAML,
					// while any other extension, such as ".txt", loads as plain text.
					if (String.Compare(ext, ".xaml", true) == 0)
					{
						dataFormat = DataFormats.Xaml;
					}
					else if (String.Compare(ext, ".rtf", true) == 0)
					{
						dataFormat = DataFormats.Rtf;
					}
					range.Load(fs, dataFormat);
				}
			}
			else
			{
				MessageBox.Show("File Doesn't Exist");
			}

		}

		internal override bool IsValid()
		{
			return true;
		}

		public override void OnPageLoad()
		{
			base.OnPageLoad();
			PreviousPage = "SoftwareToInstallPage";
		}
	}
}
