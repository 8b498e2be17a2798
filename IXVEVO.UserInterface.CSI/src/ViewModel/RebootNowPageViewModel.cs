/*
 * Backs the final reboot page: RebootNow asks the install manager to reboot and raises the
 * RebootNow notification on success, and otherwise falls back to the RebootLater notification.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using IXVEVO.CommonTools.CSI;
using System.Windows.Automation;
using Caliburn.PresentationFramework.Actions;
using CommonServiceLocator;
using System.Linq.Expressions;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public class RebootNowPageViewModel : CSIPageViewModelBase
    {
        #region Constructor(s)/Destructor

        public RebootNowPageViewModel()
        {
            m_pageName = "RebootNowPage";
            InstallPhase = InstallPhaseType.Complete;
            // Next acts as Exit on this final page.
            NextButtonFunction = ButtonFunctionType.Exit;
        }
        #endregion
        #region Properties
        #endregion
        #region Actions

        /// <summary>
        /// Any return status other than Success takes the same path as the user choosing to reboot
        /// later; an exception from RebootNow is not caught here.
        /// </summary>
        public void RebootNow()
        {
            if (this.InstallManager.RebootNow(20) == ReturnStatusType.Success)
            {
                RaisePropertyChanged("RebootNow");
            }
            else
            {
                RebootLater();
            }
        }

        public void RebootLater()
        {
            RaisePropertyChanged("RebootLater");
        }

        #endregion

        #region Overloaded/Overridden/Abstract
        public override void OnPageLoad()
        {
            base.OnPageLoad();
        }
        #endregion
        # region Unit Test Support and Validation
        override internal bool IsValid()
        {
            return true;
        }
        #endregion
    }
}
