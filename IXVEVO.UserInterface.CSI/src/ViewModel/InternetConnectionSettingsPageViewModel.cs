/*
 * Collects two opt-in choices, the PonyExpress study and sending the install report, and stores
 * them in the InstallManager when the page is left; both start checked. On load the opt-in section
 * is hidden, then shown only if a feature whose name contains "IXVEVO Product Improvement Study"
 * has IsSelected set. The report checkbox is shown only when the installation info has a reachable
 * report uploader item. Back and Next both lead to AgreeToInstallPage.
 */
using System;
using System.Collections.Generic;
using IXVEVO.CommonTools.CSI;
using System.Windows;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
	public class InternetConnectionSettingsPageViewModel : CSIPageViewModelBase
	{
		#region Controls

		private bool m_PonyExpressChecked;
		private bool m_SendInstallReportChecked;
		private Visibility m_showOptIn;

		#endregion

		public InternetConnectionSettingsPageViewModel()
		{
			HasBackEnabled = true;
			NextButtonFunction = ButtonFunctionType.Next;
			BackButtonFunction = ButtonFunctionType.Back;
			NavigationButtonToHighlight = "InstallSoftware";
			m_pageName = "InternetConnectionSettingsPage";
			IsSendInstallReportChecked = true;
			IsPonyExpressChecked = true;
			AllowMoveToNavigationPage = true;
			
		}

		public List<CustomerVisibleFeature> list1;

		public bool IsPonyExpressChecked
		{
			get { return m_PonyExpressChecked; }
			set { m_PonyExpressChecked = value; }
		}

		public bool IsSendInstallReportChecked
		{
			get { return m_SendInstallReportChecked; }
			set { m_SendInstallReportChecked = value; }
		}

		public Visibility ShowOptIn
		{
			get { return m_showOptIn; }
			set { m_showOptIn = value; }
		}

		public Visibility ShowSendInstallReport
		{
			get
			{
				// A null uploader item, as judged by IsNull, hides the option instead of reading
				// IsReachable from it.
				if (InstallManager.InstallationInfo.InstallReportUploaderItem.IsNull())
				{
					return Visibility.Collapsed;
				}
				else
				{
					return InstallManager.InstallationInfo.InstallReportUploaderItem.IsReachable ? 
					    Visibility.Visible : Visibility.Collapsed;
				}
			}
		}

		internal override bool IsValid()
		{
			return true;
		}

		public override void OnPageLoad()
		{
			Logger.LogVerbose("Getting list of CustomerVisible items", LogCat.InstallInterface, LogVerb.Procedure);
			// Reset to hidden on every load so visibility from a previous visit does not carry
			// over. It becomes visible again only when a matching, selected feature is found.
			ShowOptIn = Visibility.Collapsed;
			RaisePropertyChanged("ShowOptIn");
			foreach (CustomerVisibleFeature cf in InstallManager.InstallFeaturesSelected)
			{
				if (cf.Name.Contains("IXVEVO Product Improvement Study"))
				{
					Logger.LogInfo("PonyExpress is in the feature list", LogCat.InstallInterface);
					if (cf.IsSelected)
					{
						Logger.LogInfo("PonyExpress is selected to be installed", LogCat.InstallInterface);
						ShowOptIn = Visibility.Visible;
						RaisePropertyChanged("ShowOptIn");
					}
				}
				else
				{
					Logger.LogInfo("PonyExpress is not in the feature list", LogCat.InstallInterface);
				}
			}

			Logger.LogVerbose("Done getting list of CustomerVisible items", LogCat.InstallInterface, LogVerb.Procedure);
			base.OnPageLoad();
			// Assigned after the base load, so this is the value in place once loading ends.
			PreviousPage = "AgreeToInstallPage";
		}
		public override void OnPageExit()
		{
			Logger.LogVerbose("Beginning Exit Page: " + m_pageName, LogCat.InstallInterface, LogVerb.Procedure);

			NextPage = "AgreeToInstallPage";
			// The values are copied even when their sections are hidden, so a hidden option still
			// passes its current value, which is true unless it was changed.
			InstallManager.UploadInstallReportSelection = IsSendInstallReportChecked;
			InstallManager.PonyExpressSelection = IsPonyExpressChecked;

			Logger.LogVerbose("Exiting Page: " + m_pageName, LogCat.InstallInterface, LogVerb.Procedure);
			base.OnPageExit();
		}
	}
}
