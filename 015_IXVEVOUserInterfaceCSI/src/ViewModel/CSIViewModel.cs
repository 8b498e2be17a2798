using System;
using CommonServiceLocator;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// The wizard host: the DataContext of CSIView.
    /// </summary>
    public class CSIViewModel
    {
        private readonly ILogger m_logger;
        private readonly IInstallManager m_installManager;
        private readonly IInstallerParams m_installerParams;
        private readonly IServiceLocator m_serviceLocator;
        private readonly IProcessStart m_processStart;

        public CSIViewModel(ILogger logger, IInstallManager installManager, IInstallerParams installerParams,
                            IServiceLocator serviceLocator, IProcessStart processStart)
        {
            m_logger = logger;
            m_installManager = installManager;
            m_installerParams = installerParams;
            m_serviceLocator = serviceLocator;
            m_processStart = processStart;
        }

        public event EventHandler RequestClose;
        public event EventHandler RequestCancel;
        public event EventHandler SetFocusToBackButton;
        public event EventHandler SetFocusToNextButton;
        public event EventHandler ResetNavigationPages;

        public bool IsDocumentationOnlyInstall
        {
            get { return m_installManager.IsDocumentationOnlyInstall; }
        }

        public bool NavigationPagesUnSelectAll { get; set; }

        public bool IsClosingInstall { get; private set; }

        public void CancelInstall(string source)
        {
        }

        public bool CanCancelInstall(string source)
        {
            return false;
        }
    }
}
