/*
 * Hub page that lists launch items. Selecting one in the ListBox makes it the
 * CurrentNavigationPage, and the view learns of each change through property notifications. For a
 * documentation-only install the page becomes the last step: Back is disabled and Next shows as
 * Finish. After its base load it tells the InstallManager the UI is ready, and on exit it raises
 * ResetNavigationPages.
 */
using System;
using System.Windows;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
	public class NavigationPageViewModel : CSIPageViewModelBase
	{
		public NavigationPageViewModel()
		{
			HasBackEnabled = true;
			HasNavButtonsVisible = true;
			NextButtonFunction = ButtonFunctionType.Hidden;
			m_pageName = "NavigationPage";
		}

		public void LaunchItemSelected(RoutedEventArgs eventArgs)
		{
			try
			{
				if (eventArgs != null)
				{
					var lb = eventArgs.Source as System.Windows.Controls.ListBox;
					if (lb != null)
					{
						if (lb.HasItems)
						{
							// Takes the list's current item; an item that is not a
							// NavigationPageItem yields null. An empty list changes nothing.
							CurrentNavigationPage = lb.Items.CurrentItem as NavigationPageItem;
							RaisePropertyChanged("CurrentNavigationPage");
						}
					}
					else
					{
						throw new ApplicationException("Source of RoutedEvent is not a Control");
					}
				}
				else
				{
					throw new ApplicationException("ListBox or eventArgs is null");
				}
			}
			catch (Exception ex)
			{
				// Every failure, including the two thrown just above, is logged and then rethrown
				// as a new ApplicationException carrying the original message.
				Logger.LogError(ex, LogCat.InstallInterface);
				throw new ApplicationException("LaunchItemSelected failed with: " + ex.Message);
			}

		}

        public override void OnPageLoad()
        {
            if (InstallManager.IsDocumentationOnlyInstall)
            {
                HasBackEnabled = false;
                HasNextEnabled = true;
                NextButtonFunction = ButtonFunctionType.Finish;
            }
            RaisePropertyChanged("NavigationPageLaunchItems");
            RaisePropertyChanged("NavigationPageViewModelLoaded");
            base.OnPageLoad();
            // Called after the base load, so the ready signal comes after the page's own setup.
            InstallManager.CreateUIReadyEvent(true,string.Empty);
        }

		public override void OnPageExit()
		{
			Logger.LogVerbose("Beginning Exit Page: " + m_pageName, LogCat.InstallInterface, LogVerb.Procedure);
			RaisePropertyChanged("ResetNavigationPages");
			
			Logger.LogVerbose("Exiting Page: " + m_pageName, LogCat.InstallInterface, LogVerb.Procedure);
			base.OnPageExit();
		}

		internal override bool IsValid()
		{
			return true;
		}
	}
}
