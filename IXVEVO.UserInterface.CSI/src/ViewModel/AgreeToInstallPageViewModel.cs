namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// AgreeToInstallPage: the license and install choices before the install starts. The
    /// license check box and the Install button are CSIView's; the page opens the pages of its
    /// choices, which lead back to it.
    /// </summary>
    public class AgreeToInstallPageViewModel : CSIPageViewModelBase
    {
        public AgreeToInstallPageViewModel()
        {
            m_pageName = "AgreeToInstallPage";
            InstallPhase = InstallPhaseType.NotInstalling;
            PreviousPage = "WelcomePage";
            HasBackEnabled = true;
            HasCancelEnabled = true;
        }

        /// <summary>
        /// Opens one of the choice pages (SoftwareToInstallPage, WSOptInPage ...).
        /// </summary>
        public void OpenPage(string pageName)
        {
            NextPage = pageName;
            RaisePropertyChanged("OpenPage");
            NextPage = null;
        }

        internal override bool IsValid()
        {
            return true;
        }
    }
}
