using System.Collections.Generic;

namespace LogAnalyzer
{
    /// <summary>
    /// What a log's analysis found: the system information and the installer runs.
    /// </summary>
    public class PerformanceParseResults
    {
        public List<string> SystemInformation { get; set; }

        /// <summary>
        /// The runs that ended; null until a run starts.
        /// </summary>
        public List<Invocation> Invocations { get; set; }
    }

    /// <summary>
    /// One run of the installer and its timed steps.
    /// </summary>
    public class Invocation
    {
        public string Name { get; set; }

        public List<ExecutionStep> ExecutionSteps { get; set; }
    }

    /// <summary>
    /// One install step and how long it took.
    /// </summary>
    public class ExecutionStep
    {
        public string Name { get; set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// The duration as mm:ss.hh.
        /// </summary>
        public string DurationText { get; set; }
    }
}
