/*
 * Backs the page asking the user to reconnect USB after a wireless setup communication error.
 * Loading it records that error in the install report, and back navigation leads to the connection
 * choice page.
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
    public class ReconnectUSBPageViewModel : CSIPageViewModelBase
    {

        #region Constructor(s)/Destructor

        public ReconnectUSBPageViewModel()
        {
            HasNextEnabled = true;
            HasBackEnabled = true;
            HasHelpEnabled = false; // for testing, otherwise true
            HasCancelEnabled = true;
            InstallPhase = InstallPhaseType.Install;
            m_pageName = "ReconnectUSBPage";
            

        }
        #endregion

        #region Properties

        #endregion

        #region Overloaded/Overridden/Abstract
        public override void OnPageLoad()
        {
            // The report entry is written before base.OnPageLoad, on every load of this page.
            Logger.InstallReportInfo("WirelessSetupCommunicationError=true");
            base.OnPageLoad();
        }

        #endregion

        #region Actions

        /// <summary>
        /// Points back navigation at ConnectionChoicePage.
        /// </summary>
        public void PreviousPageOverride()
        {
            PreviousPage = "ConnectionChoicePage";

        }
        #endregion

        #region Unit Test Support and Validation
        override internal bool IsValid()
        {
            return true;
        }
        #endregion


    }
}
