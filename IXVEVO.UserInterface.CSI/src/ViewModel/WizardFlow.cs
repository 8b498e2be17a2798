using System;
using System.Linq;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// The wizard's page order where a page sets no NextPage or PreviousPage of its own. It names
    /// pages only, so it holds no page or view.
    /// </summary>
    public static class WizardFlow
    {
        public const string WelcomePage = "WelcomePage";
        public const string AgreeToInstallPage = "AgreeToInstallPage";
        public const string SystemChecksPage = "SystemChecksPage";
        public const string PreparingToInstallPage = "PreparingToInstallPage";
        public const string ConnectionChoicePage = "ConnectionChoicePage";
        public const string PleaseWaitPage = "PleaseWaitPage";
        public const string InstallCompletePage = "InstallCompletePage";
        public const string ExitPage = "ExitPage";
        public const string ExitCancelPage = "ExitCancelPage";
        public const string ReLaunchPage = "ReLaunchPage";
        public const string NavigationPage = "NavigationPage";
        public const string ErrorPage = "ErrorPage";
        public const string RebootNowPage = "RebootNowPage";

        /// <summary>
        /// The pages opened from AgreeToInstallPage, which lead back to it.
        /// </summary>
        private static readonly string[] AgreeToInstallPages =
        {
            "SoftwareToInstallPage", "InstallOptionsPage", "InternetConnectionSettingsPage",
            "InternetConnectionUsagePage", "FiViSpyInfoPage", "WSOptInPage"
        };

        /// <summary>
        /// The first page: ReLaunchPage on a relaunch, NavigationPage for a documentation-only
        /// install, else WelcomePage.
        /// </summary>
        public static string StartPage(bool isReLaunch, bool isDocumentationOnlyInstall)
        {
            if (isReLaunch)
            {
                return ReLaunchPage;
            }
            return isDocumentationOnlyInstall ? NavigationPage : WelcomePage;
        }

        /// <summary>
        /// Where a page that sets no NextPage leads: the start pages in their order, the pages
        /// of AgreeToInstallPage back to it, the network join after manual Wi-Fi entry, the
        /// device's set-up again after a cable was changed, the connection choice when the device
        /// has no wireless, else by install phase; null at the end (NavigationPage closes a
        /// documentation-only install).
        /// </summary>
        public static string NextPage(string pageName, InstallPhaseType phase)
        {
            if (AgreeToInstallPages.Contains(pageName))
            {
                return AgreeToInstallPage;
            }
            switch (pageName)
            {
                case WelcomePage: return AgreeToInstallPage;
                case AgreeToInstallPage: return SystemChecksPage;
                case SystemChecksPage: return PreparingToInstallPage;
                case PreparingToInstallPage: return ConnectionChoicePage;
                case ErrorPage: return ExitPage;
                case InstallCompletePage: return ExitPage;
                case "WifiManualSSIDPage": return "PleaseWaitWifiPage";
                case "DisconnectEthernetPage":
                case "ReconnectUSBPage":
                    return PleaseWaitPage;
                case "DeviceNotWirelessPage": return ConnectionChoicePage;
                case NavigationPage: return null;
            }
            switch (phase)
            {
                case InstallPhaseType.Start:
                case InstallPhaseType.NotInstalling:
                    return AgreeToInstallPage;
                case InstallPhaseType.PrepareToInstall:
                case InstallPhaseType.ReLaunch:
                    return ConnectionChoicePage;
                case InstallPhaseType.ConnectTheDevice:
                    return PleaseWaitPage;
                case InstallPhaseType.Install:
                    return InstallCompletePage;
                case InstallPhaseType.Complete:
                case InstallPhaseType.Uninstall:
                case InstallPhaseType.Error:
                    return ExitPage;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Where Back leads from a page that sets no PreviousPage: AgreeToInstallPage from its
        /// pages, else the page it was reached from.
        /// </summary>
        public static string PreviousPage(string pageName, string cameFrom)
        {
            return AgreeToInstallPages.Contains(pageName) ? AgreeToInstallPage : cameFrom;
        }
    }
}
