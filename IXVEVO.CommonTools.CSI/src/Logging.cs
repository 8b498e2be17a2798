using System;

namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// The installer's log, handed to its parts by the installer program.
    /// </summary>
    public interface ILogger
    {
        void LogVerbose(string message, LogCat category);
        void LogVerbose(string message, LogCat category, LogVerb verbosity);
        void LogInfo(string message, LogCat category);
        void LogWarning(string message, LogCat category);
        void LogError(string message, LogCat category);
        void LogError(Exception exception, LogCat category);

        /// <summary>
        /// Adds a "key=value" line to the install report.
        /// </summary>
        void InstallReportInfo(string keyEqualsValue);

        /// <summary>
        /// Marks an "Enter X" or "Exit X" point in the install time report.
        /// </summary>
        void PerfReportTrace(string marker, bool flag);
    }

    /// <summary>
    /// The part of the installer a log line comes from.
    /// </summary>
    public enum LogCat
    {
        All,
        Config,
        DEVELOPER,
        GUI,
        Install,
        InstallInterface,
        InstallManager,
        Interactions,
        UI,
        Undefined,
        ViewModel,
        WifiConfig,
        Wsow,

        /// <summary>Old spelling of UI.</summary>
        eUserInterface = UI
    }

    /// <summary>
    /// How detailed a verbose log line is.
    /// </summary>
    public enum LogVerb
    {
        Func,
        Info,
        Lvl5,
        Normal,
        Operation,
        Procedure,
        Steps,
        eLowVerbosity
    }
}
