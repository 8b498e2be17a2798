using System;
using System.Diagnostics;

namespace Com.HP.App.HPTools.HPDebug
{
    /// <summary>
    /// Debug trace output shared by the toolkit and its programs. Each line goes to
    /// System.Diagnostics.Trace with its level as the category, so whatever listener the program
    /// configures receives it.
    /// </summary>
    public static class DebugOutput
    {
        #region Trace levels

        /// <summary>
        /// Level of a line that reports an error.
        /// </summary>
        public const int TRACEERROR = 1;

        /// <summary>
        /// Level of a line that traces a method's progress.
        /// </summary>
        public const int TRACEMETHOD = 3;

        #endregion

        /// <summary>
        /// Writes one trace line. The format is filled from args only when args are given, so a
        /// message holding braces is written as it is.
        /// </summary>
        /// <param name="format">Message, or a composite format string for args.</param>
        /// <param name="level">Trace level (1 error, 3 method, 5 verbose).</param>
        /// <param name="args">Values for the format.</param>
        public static void WriteLine(string format, int level, params object[] args)
        {
            string message = (args == null || args.Length == 0) ? format : String.Format(format, args);
            Trace.WriteLine(message, "HPDebug " + level);
        }
    }
}
