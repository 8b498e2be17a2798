using System.Threading;
using Caliburn.PresentationFramework.Actions;
using Caliburn.PresentationFramework.Filters;
using IXVEVO.UserInterface.CSI.ViewModel;
using Xunit;

namespace FrontEnd.Tests
{
    public class WizardFlowTests
    {
        [Fact]
        public void StartPageDependsOnRelaunchAndDocumentationOnly()
        {
            Assert.Equal("ReLaunchPage", WizardFlow.StartPage(true, true));
            Assert.Equal("NavigationPage", WizardFlow.StartPage(false, true));
            Assert.Equal("WelcomePage", WizardFlow.StartPage(false, false));
        }

        [Fact]
        public void PagesWithoutNextPageFollowTheInstallOrder()
        {
            string page = "WelcomePage";
            string order = page;
            for (int i = 0; i < 4; i++)
            {
                page = WizardFlow.NextPage(page, InstallPhaseType.NotInstalling);
                order += " " + page;
            }
            Assert.Equal("WelcomePage AgreeToInstallPage SystemChecksPage PreparingToInstallPage ConnectionChoicePage", order);
            Assert.Equal("PleaseWaitPage", WizardFlow.NextPage("DirectConnectPage", InstallPhaseType.ConnectTheDevice));
            Assert.Equal("InstallCompletePage", WizardFlow.NextPage("PleaseWaitWifiPage", InstallPhaseType.Install));
            Assert.Equal("ExitPage", WizardFlow.NextPage("InstallCompletePage", InstallPhaseType.Complete));
            Assert.Equal("ExitPage", WizardFlow.NextPage("ErrorPage", InstallPhaseType.Error));
            Assert.Null(WizardFlow.NextPage("ExitPage", InstallPhaseType.Exit));
        }

        [Fact]
        public void PagesOfAgreeToInstallLeadBackToIt()
        {
            foreach (string page in new[] { "SoftwareToInstallPage", "InstallOptionsPage", "InternetConnectionSettingsPage", "InternetConnectionUsagePage", "FiViSpyInfoPage", "WSOptInPage" })
            {
                Assert.Equal("AgreeToInstallPage", WizardFlow.NextPage(page, InstallPhaseType.NotInstalling));
                Assert.Equal("AgreeToInstallPage", WizardFlow.PreviousPage(page, "WelcomePage"));
            }
            Assert.Equal("ConnectionChoicePage", WizardFlow.PreviousPage("DiscoveryProgressPage", "ConnectionChoicePage"));
        }
    }

    public class ActionInvokerTests
    {
        public class Page
        {
            public int PlainThread;
            public int AsyncThread;
            public bool BlockedWhileRunning;
            public bool CanRefresh { get; set; }
            public int Refreshed;
            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            public void Plain(bool flag) { PlainThread = Thread.CurrentThread.ManagedThreadId; }

            [AsyncAction(BlockInteraction = true)]
            public void UpdateProgress()
            {
                AsyncThread = Thread.CurrentThread.ManagedThreadId;
                BlockedWhileRunning = ActionInvoker.IsInteractionBlocked;
                Done.Set();
            }

            [Preview("CanRefresh")]
            public void Refresh() { Refreshed++; }
        }

        [Fact]
        public void AsyncActionsRunOnAWorkerWithInteractionBlocked()
        {
            Page page = new Page();
            Assert.True(ActionInvoker.Run(page, "Plain", true));
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, page.PlainThread);

            Assert.True(ActionInvoker.Run(page, "UpdateProgress"));
            Assert.True(page.Done.WaitOne(5000));
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, page.AsyncThread);
            Assert.True(page.BlockedWhileRunning);
            SpinWait.SpinUntil(() => !ActionInvoker.IsInteractionBlocked, 5000);
            Assert.False(ActionInvoker.IsInteractionBlocked);
        }

        [Fact]
        public void PreviewedActionsRunOnlyWhileTheirGuardHolds()
        {
            Page page = new Page();
            Assert.False(ActionInvoker.Run(page, "Refresh"));
            page.CanRefresh = true;
            Assert.True(ActionInvoker.Run(page, "Refresh"));
            Assert.Equal(1, page.Refreshed);
        }
    }
}
