using Caliburn.PresentationFramework.Filters;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// viewmodel for the Cancel Page
    /// </summary>
    public class ExitCancelPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ExitCancelPageViewModel()
        {
            // This page is also an Exit page with Next hidden, so cancelling ends the wizard here.
            m_pageName = "ExitCancelPage";
            InstallPhase = InstallPhaseType.Exit;
            NextButtonFunction = ButtonFunctionType.Hidden;
        }

        #region Events

        #region PAGE LOAD

        /// <summary>
        /// Implements PageLoad Event of abstract base Page Class
        /// </summary>
        public override void OnPageLoad()
        {
            Logger.LogVerbose("Beginning Load Page: " + m_pageName, LogCat.UI, LogVerb.Operation);
            // Notifies bindings of DisableNext on every load. Loading does nothing else on this
            // page.
            this.RaisePropertyChanged("DisableNext");
            Logger.LogVerbose("Exiting Load Page: " + m_pageName, LogCat.UI, LogVerb.Operation);
            base.OnPageLoad();
        }

        #endregion
        #endregion

        #region IsValid
        /// <summary>
        /// whether or not this page is valid
        /// </summary>
        /// <returns></returns>
        internal override bool IsValid()
        {
            // Always valid, because the page takes no input.
            return true;
        }
        #endregion
    }
}
