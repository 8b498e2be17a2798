/*
 * Parses the installer's command-line switches into case-insensitive name/value pairs for the
 * wizard. It also wraps process launching, where a caller first calls one Setup overload to build
 * the start info and then calls Start.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using IXVEVO.CommonTools.CSI;

namespace WizardHost
{
    /// <summary>
    /// The installer's options from its command line: -Name=Value or /Name=Value.
    /// </summary>
    public class CommandLineParams : IInstallerParams
    {
        private readonly Dictionary<string, string> m_options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CommandLineParams(string[] args)
        {
            foreach (string arg in args)
            {
                int equals = arg.IndexOf('=');
                // For example, "-Name=x" gives equals 5, so the name is "Name" and the value is
                // "x". "-=x" gives equals 1 and is skipped. Arguments without '=' are ignored, and
                // a repeated name keeps its last value.
                if ((arg.StartsWith("-") || arg.StartsWith("/")) && equals > 1)
                {
                    m_options[arg.Substring(1, equals - 1)] = arg.Substring(equals + 1);
                }
            }
        }

        public string GetOption(string name)
        {
            string value;
            // An absent option gives an empty string rather than null, so callers test Length.
            return m_options.TryGetValue(name, out value) ? value : string.Empty;
        }
    }

    /// <summary>
    /// Starts what the wizard opens with Process.
    /// </summary>
    public class ProcessStarter : IProcessStart
    {
        public ProcessStartInfo PSI { get; private set; }

        public void Setup(string fileNameOrUrl, string arguments)
        {
            PSI = new ProcessStartInfo(fileNameOrUrl, arguments);
        }

        public void Setup(string commandPath, string command, string commandOptions)
        {
            // This overload runs the combined path directly; the two-argument overload keeps
            // ProcessStartInfo's default UseShellExecute.
            PSI = new ProcessStartInfo(Path.Combine(commandPath, command), commandOptions) { UseShellExecute = false };
        }

        public void Start()
        {
            Process.Start(PSI);
        }
    }
}
