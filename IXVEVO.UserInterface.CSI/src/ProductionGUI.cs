/*
 * Adapts the WPF installer UI to the IUserInterface contract. Start returns 0 without showing any
 * window when the install manager reports both a relaunch and hardware-first. Otherwise it builds
 * an App, whose constructor runs the whole UI session before returning. Start reports 0 on both
 * paths.
 */
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;
using IXVEVO.UserInterface.CSI.View;
using System.Windows;
using IXVEVO.UserInterface.CSI.Localization;
using Caliburn.PresentationFramework.ApplicationModel;
using CommonServiceLocator;
using IXVEVO.UserInterface.CSI.ViewModel;

namespace IXVEVO.UserInterface.CSI
{
    /// <summary>
    /// WPF version of production GUI
    /// </summary>
    public class ProductionGUI : IUserInterface
    {
        #region Private Members

        private readonly ILogger m_logger;
        private readonly IInstallManager m_installManager;
        private readonly IInstallerParams m_installerParams;
        private readonly IProcessStart m_processStart;

        #endregion

        #region IUserInterface Members
        public ProductionGUI(ILogger logger, IInstallManager installManager,
                             IInstallerParams installerParams, IProcessStart processStart)
        {
            // Copy parameters
            m_logger = logger;
            m_installManager = installManager;
            m_installerParams = installerParams;
            m_processStart = processStart;
        }

        /// <summary>
        /// ProductionGUI does not override ToString, so this yields the type's full name.
        /// </summary>
        public string Name
        {
            get { return this.ToString(); }
        }

        /// <summary>
        /// Returns 0 on every path, so the caller cannot tell from the return value whether the UI
        /// was shown.
        /// </summary>
        public int Start()
        {
            m_logger.LogVerbose("Starting up.", LogCat.GUI);

            // Both flags must be true to skip the UI; a relaunch alone still shows it.
            if (m_installManager.IsReLaunch)
            {
                if (m_installManager.IsHWFirst)
                {
                    m_logger.LogVerbose("We're in ReLaunch and HWFirst so this is probably a device being added - Returning 0.", LogCat.GUI);
                    return 0;
                }
            }

            // Constructing App is what shows the UI; control comes back here only after the window
            // closes.
            App app = new App(m_logger, m_installManager, m_installerParams, m_processStart);

            m_logger.LogVerbose("Returning 0.", LogCat.GUI);
            return 0;
        }
        #endregion IUserInterface Members

    }
}
