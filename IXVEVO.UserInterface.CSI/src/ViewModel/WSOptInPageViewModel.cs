/*
 * Page model for the web services opt-in step. The choice lives in the install manager's
 * WebServicesOptInSelection: Yes stores the product's opt-in type, No stores NoOptIn, and
 * WSOptInYes and WSOptInNo are derived from that value. Next is hidden and Back is given the
 * Continue function. Three visibility properties pick the explanation panels from OptInModel.
 */
namespace IXVEVO.UserInterface.CSI.ViewModel
{
    using System.Windows;
    using System.Windows.Controls;
    using IXVEVO.CommonTools.CSI;

    /// <summary>
    /// This is the second page in the setup wizard that the user sees.  This page asks the 
    /// users whether or not they want to opt into web services.
    /// </summary>
    public class WSOptInPageViewModel : CSIPageViewModelBase  
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public WSOptInPageViewModel()
        {
            //set buttons
            HasBackEnabled = true;
            this.NextButtonFunction = ButtonFunctionType.Hidden;
            this.BackButtonFunction = ButtonFunctionType.Continue;

            m_pageName = "WSOptInPage";
            AllowMoveToNavigationPage = true;
        }

        #endregion

        #region Control Events
        /// <summary>
        /// Asks the view to focus the Back button, which acts as Continue, when the loaded source
        /// is a Control. Any other source throws.
        /// </summary>
        public void OnLoaded(RoutedEventArgs eventArgs)
        {
            Control loadedControl = eventArgs.Source as Control;
            if (loadedControl != null)
            {
                RaisePropertyChanged("SetFocusToBackButton");
            }
            else
            {
                throw new System.ApplicationException("Source of RoutedEvent is not a RichTextBox");
            }
        }
        #endregion

        #region Actions performed when buttons are pressed
      
        [Caliburn.PresentationFramework.Actions.AsyncAction(BlockInteraction = true)]
        public void YesEnableWebServicesAction()
        {
            // Stores the product's own opt-in type, so WSOptInYes stays false if that type is
            // NoOptIn.
            this.InstallManager.WebServicesOptInSelection = this.InstallManager.ProductInfo.WebServicesOptInType;
        }

        [Caliburn.PresentationFramework.Actions.AsyncAction(BlockInteraction = true)]
        public void DontEnableWebServicesAction()
        {
            this.InstallManager.WebServicesOptInSelection = IXVEVO.CommonTools.CSI.OptInModelType.NoOptIn;
        }

        public bool WSOptInYes
        {
            get
            {
                // The two properties are complements of the stored selection, so exactly one is
                // true.
                return this.InstallManager.WebServicesOptInSelection != IXVEVO.CommonTools.CSI.OptInModelType.NoOptIn;
            }
        }

        public bool WSOptInNo
        {
            get
            {
                return this.InstallManager.WebServicesOptInSelection == IXVEVO.CommonTools.CSI.OptInModelType.NoOptIn;
            }
        }

        public Visibility NoOptInModelVisibility
        {
            get
            {
                // Collapsed only for None. Each of the other two panels shows for its own model,
                // so for SWOptIn both this panel and the client panel are visible.
                return (OptInModel == OptInModelType.None) ? System.Windows.Visibility.Collapsed :
                                                             System.Windows.Visibility.Visible;
            }
        }

        public Visibility ClientSWModelVisibility
        {
            get
            {
                return (OptInModel == OptInModelType.SWOptIn) ? System.Windows.Visibility.Visible :
                                                                System.Windows.Visibility.Collapsed;
            }
        }

        public Visibility EWSModelVisibility
        {
            get
            {
                return (OptInModel == OptInModelType.EWSOptIn) ? System.Windows.Visibility.Visible :
                                                                 System.Windows.Visibility.Collapsed;
            }
        }
        #endregion

        #region CSIPageViewModelBase Methods
        internal override bool IsValid()
        {
            return true;
        }

        #endregion

        #region Overrides
        public override void OnPageLoad()
        {
            base.OnPageLoad();
            // PreviousPage is assigned after the base load has run.
            this.PreviousPage = "AgreeToInstallPage";
        }       
        #endregion
    }
}
