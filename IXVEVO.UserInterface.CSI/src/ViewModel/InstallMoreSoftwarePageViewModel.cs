/*
 * Closing page of the wizard: its one enabled button is labeled Exit and performs the Exit
 * function, and IsValid always returns true, so leaving is never refused.
 */
using CommonServiceLocator;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class InstallMoreSoftwarePageViewModel : CSIPageViewModelBase
    {
        public InstallMoreSoftwarePageViewModel()
		{
			HasNextEnabled = true;
			NextButtonText = "_Exit";
			NextButtonFunction = ButtonFunctionType.Exit; 
			m_pageName = "InstallMoreSoftwarePage";
		}

		internal override bool IsValid()
		{
			return true;
		}
    }
}
