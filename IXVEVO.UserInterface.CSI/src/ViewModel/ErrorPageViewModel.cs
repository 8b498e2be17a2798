namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// ErrorPage: the install manager's user errors (UserErrorTitle, UserErrors). After an error
    /// Next leads to the exit; after a warning (IsErrorUserWarning) it continues where the page
    /// that warned was going.
    /// </summary>
    public class ErrorPageViewModel : CSIPageViewModelBase
    {
        public ErrorPageViewModel()
        {
            m_pageName = "ErrorPage";
            InstallPhase = InstallPhaseType.Error;
            HasNextEnabled = true;
        }

        public override void OnPageLoad()
        {
            RaisePropertyChanged("UserErrorTitle");
            RaisePropertyChanged("UserErrors");
            RaisePropertyChanged("IsErrorUserWarning");
            base.OnPageLoad();
        }

        internal override bool IsValid()
        {
            return true;
        }
    }
}
