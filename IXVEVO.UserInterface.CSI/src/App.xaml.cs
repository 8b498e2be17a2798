/*
 * Sets up the installer's WPF application and then runs the main installer window until it closes.
 * The constructor first applies the current culture to the thread and to WPF's language default.
 * It then replaces the merged resources with the shared styles, builds a CSIView from the injected
 * services and the container, and hands it to Run.
 */
#region Using Directives
using System;
using System.Windows;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;
using IXVEVO.UserInterface.CSI.Localization;
using System.Globalization;
using System.Threading;
using System.Windows.Markup;
using Caliburn.PresentationFramework.ApplicationModel;
using IXVEVO.UserInterface.CSI.View;
using CommonServiceLocator;
#endregion

namespace IXVEVO.UserInterface.CSI
{
    public partial class App : CaliburnApplication
    {
        #region Private Members
        private ILogger m_logger;
        private IInstallManager m_installManager;
        private IInstallerParams m_installerParams;
        /// <summary>
        /// Public and static, so code outside App can reach the container once an App has been
        /// built.
        /// </summary>
        public static IServiceLocator m_serviceLocator;
        private IProcessStart m_processStart;
        private CSIView m_csiView;
        #endregion

        public App(ILogger logger, IInstallManager installManager, IInstallerParams installerParams, IProcessStart processStart)
        {
            m_logger = logger;
            m_installManager = installManager;
            m_installerParams = installerParams;
            m_serviceLocator = this.Container;
            m_processStart = processStart;

            CultureInfo ci = CultureInfo.CurrentCulture;
            if (ci != null)
            {
                // Copies the process culture onto this thread for both formatting and resource
                // lookup.
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
                m_logger.LogVerbose("Current UI Culture: " + System.Threading.Thread.CurrentThread.CurrentUICulture, LogCat.GUI);
            }

            // WPF elements default to en-US for binding and formatting regardless of thread
            // culture; overriding the metadata makes XAML follow the current culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                   typeof(FrameworkElement),
                   new FrameworkPropertyMetadata(
                         System.Windows.Markup.XmlLanguage.GetLanguage(
                               System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

            //Load default styles
            ResourceDictionary dict = new ResourceDictionary();
            dict.Source = new Uri("/hpbcsiUserInterface;component/Resources/Styles/Shared.xaml", UriKind.Relative);
            // Clearing first leaves Shared.xaml as the only merged dictionary.
            Current.Resources.MergedDictionaries.Clear();
            Current.Resources.MergedDictionaries.Add(dict);

            m_csiView = new CSIView(m_logger, m_installManager, m_installerParams, m_serviceLocator, m_processStart);
            // Run blocks until the application shuts down, so the constructor does not return
            // while the window is open.
            Current.Run(m_csiView);
        }
    }
}
