// Example host of the installer wizard (IXVEVO.UserInterface.CSI): it does the part of the installer program that
// loads the wizard plug-in and no more. It hands the wizard a log, the command line, a process
// starter and the install engine stand-in (stubs/InstallManager), and starts it on an STA thread.
//   WizardHost.exe [-InstallManagerData=<file>] [-DevConnection=NETWORK -DevIpAddress=<ip>]
using System;
using System.IO;
using System.Threading;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;
using IXVEVO.UserInterface.CSI;

namespace WizardHost
{
    public static class ApplicationLaunch
    {
        [STAThread]
        public static int Main(string[] args)
        {
            int result = 0;
            Thread ui = new Thread(() => result = Start(args));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            return result;
        }

        /// <summary>
        /// One run of the installer: the run's markers in the log around the wizard.
        /// </summary>
        public static int Start(string[] args)
        {
            InstallerLog log = new InstallerLog(Path.Combine(Path.GetTempPath(), "hpbcsiInstall.log"));
            log.StartRun();
            CommandLineParams installerParams = new CommandLineParams(args);
            string data = installerParams.GetOption("InstallManagerData");
            CSIInstallManager installManager = new CSIInstallManager(log,
                data.Length > 0 ? data : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installmanager.xml"));
            IUserInterface wizard = new ProductionGUI(log, installManager, installerParams, new ProcessStarter());
            int result = wizard.Start();
            log.LogInfo("-------- Installer Exit ", LogCat.All);
            return result;
        }
    }
}
