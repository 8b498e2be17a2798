using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// viewmodel for the Install Status Page
    /// </summary>
    public class InstallStatusPageViewModel : CSIPageViewModelBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        public InstallStatusPageViewModel()
            : base()
        {
            // Install phase with Next enabled. The page takes no input, so it is always valid.
            InstallPhase = InstallPhaseType.Install;
            HasNextEnabled = true;
            m_pageName = "InstallStatusPage";
        }

        #region IsValid
        /// <summary>
        /// whether or not this page is valid
        /// </summary>
        /// <returns></returns>
        internal override bool IsValid()
        {
            return true;
        }
        #endregion
    }
}
