/*
 * Welcome page view model. The constructor sets the navigation: only Next is enabled, it is
 * labelled Install and it leads to AgreeToInstallPage. IsValid always returns true. On load the
 * page raises EnableNext before the base load runs.
 */
using IXVEVO.CommonTools.CSI;
using IXVEVO.DeviceCommunication.CSI;


namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class WelcomePageViewModel : CSIPageViewModelBase
    {
        public WelcomePageViewModel()
        {
            HasBackEnabled = false;
            HasCancelEnabled = false;
            HasHelpEnabled = false;
            HasNextEnabled = true;
            NextButtonOpacity = 1;
            NextButtonText = "_Install";
            NextButtonFunction = ButtonFunctionType.Welcome;
            NavigationButtonToHighlight = "InstallSoftware";
            NextPage = "AgreeToInstallPage";
            m_pageName = "WelcomePage";
            InstallPhase = InstallPhaseType.NotInstalling;
        }

        internal override bool IsValid()
        {
            return true;
        }

        public override void OnPageLoad()
        {
            RaisePropertyChanged("EnableNext");
            base.OnPageLoad();
        }
    }
}
