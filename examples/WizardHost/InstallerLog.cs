using System;
using System.Diagnostics;
using System.IO;
using IXVEVO.CommonTools.CSI;

namespace WizardHost
{
    /// <summary>
    /// The installer's log: "HH:MM:SS.mmm  Level  Class.Method(): message" lines, with the calling
    /// method in front (the layout the log analyser reads). Install report lines go to
    /// hpbcsiInstallReport.log and time marks to hpbcsiInstallTime.csv in the temp folder, which
    /// the install report uploader sends.
    /// </summary>
    public class InstallerLog : ILogger
    {
        private readonly object m_lock = new object();
        private readonly string m_logFile;
        private readonly string m_reportFile = Path.Combine(Path.GetTempPath(), "hpbcsiInstallReport.log");
        private readonly string m_timeFile = Path.Combine(Path.GetTempPath(), "hpbcsiInstallTime.csv");

        public InstallerLog(string logFile)
        {
            m_logFile = logFile;
        }

        /// <summary>
        /// The line that starts a run of the installer.
        /// </summary>
        public void StartRun()
        {
            Append(m_logFile, DateTime.Now.ToString("HH:mm:ss.fff") + "  Information  " + new string('+', 49));
        }

        public void LogVerbose(string message, LogCat category) { Write("Verbose", message); }
        public void LogVerbose(string message, LogCat category, LogVerb verbosity) { Write("Verbose", message); }
        public void LogInfo(string message, LogCat category) { Write("Information", message); }
        public void LogWarning(string message, LogCat category) { Write("Warning", message); }
        public void LogError(string message, LogCat category) { Write("!ERROR!", message); }
        public void LogError(Exception exception, LogCat category) { Write("!ERROR!", exception.ToString()); }

        public void InstallReportInfo(string keyEqualsValue)
        {
            Append(m_reportFile, keyEqualsValue);
        }

        public void PerfReportTrace(string marker, bool flag)
        {
            Append(m_timeFile, DateTime.Now.ToString("HH:mm:ss.fff") + "," + marker + "," + flag);
        }

        private void Write(string level, string message)
        {
            StackFrame caller = new StackFrame(2);
            string method = caller.GetMethod() != null ? caller.GetMethod().DeclaringType.Name + "." + caller.GetMethod().Name : "?";
            Append(m_logFile, DateTime.Now.ToString("HH:mm:ss.fff") + "  " + level + "  " + method + "(): " + message);
        }

        private void Append(string file, string line)
        {
            lock (m_lock)
            {
                File.AppendAllText(file, line + Environment.NewLine);
            }
        }
    }
}
