/*
 * Page with Back and the navigation buttons shown and Next hidden. It marks the phase as not
 * installing, allows moving to the navigation page and never refuses leaving.
 */
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class MoreOptionsPageViewModel : CSIPageViewModelBase
    {
		public MoreOptionsPageViewModel()
		{
			HasBackEnabled = true;
			HasNavButtonsVisible = true;
			NextButtonFunction = ButtonFunctionType.Hidden; 
			m_pageName = "MoreOptionsPage";
			InstallPhase = InstallPhaseType.NotInstalling;
			AllowMoveToNavigationPage = true;
		}

		internal override bool IsValid()
		{
			return true;
		}
	}
}
