/*
 * Drives an external command-line tool to check or turn on network discovery, install a device
 * over WSD by its IPv4 address, and uninstall a device by model name. Each operation that runs the
 * tool builds a "--COMMAND ..." argument string, picks the x64 or x86 build of the tool, runs it
 * hidden with its output redirected, waits for it to exit, and treats exit code 1 as success. The
 * install path also pulls a port name out of the tool's output and hands it back through a ref
 * parameter. Exceptions from starting or reading the tool are logged and become a false or -1
 * result rather than being rethrown.
 */
using System;
using System.IO;
using System.Diagnostics;
using IXVEVO.CommonTools.CSI;
using System.Windows.Forms;

namespace IXVEVO.InstallManager.CSI
{
    internal class InstallWSD : IInstallWSD
    {
        /// <summary>
        /// Stored as given by the constructor and used for every log line; it is never checked for
        /// null, so a null logger makes the first log call throw outside any try block.
        /// </summary>
        private ILogger m_logger;

        public InstallWSD(ILogger logger)
        {
            m_logger = logger;
        }

        /// <summary>
        /// True only when the tool exits with 1 for CHECK_NETWORK; the -1 that
        /// StartNetworkSettingProcess returns on a failed start also yields false.
        /// </summary>
        public bool IsNetworkEnabled()
        {
            m_logger.LogInfo("InstalWSD:IsNetworkEnabled Current directory: " + System.IO.Path.GetDirectoryName(Application.ExecutablePath), LogCat.DEVELOPER);
            int exitCode = StartNetworkSettingProcess("CHECK_NETWORK");

            if (exitCode == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same exit-code rule as IsNetworkEnabled, but sends ENABLE_NETWORK to the tool.
        /// </summary>
        public bool EnableDiscovery()
        {
            m_logger.LogInfo("InstalWSD:EnableDiscovery Current directory: " + System.IO.Path.GetDirectoryName(Application.ExecutablePath), LogCat.DEVELOPER);
            int exitCode = StartNetworkSettingProcess("ENABLE_NETWORK");
            if (exitCode == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the tool's raw exit code, or -1 if the tool could not be started or anything in
        /// the try block threw. The parameter is appended unquoted, so "CHECK_NETWORK" becomes
        /// "--COMMAND CHECK_NETWORK" and callers must pass a single token.
        /// </summary>
        public int StartNetworkSettingProcess(string parameter)
        {
            int exitCode = -1;

            Process proc = new Process();
            parameter = "--COMMAND " + parameter;

            m_logger.LogInfo("InstalWSD:StartNetworkSettingProcess Parameter: " + parameter, LogCat.DEVELOPER);
            ProcessStartInfo hpWSDInstall;
             
            //OS ARCH 
            // Checking Windows Architecture From 32Bit
            if (false == String.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
            {
                // PROCESSOR_ARCHITEW6432 is set only for a 32-bit process running under WOW64 on
                // 64-bit Windows, so its presence selects the x64 tool; in every other case the
                // x86 tool is used.
                hpWSDInstall = new ProcessStartInfo("HPWSDToolx64.exe", parameter);
            }
            else
            {
                hpWSDInstall = new ProcessStartInfo("HPWSDToolx86.exe", parameter);   
            }

            try
            {
                hpWSDInstall.RedirectStandardOutput = true;
                hpWSDInstall.WindowStyle = ProcessWindowStyle.Hidden;
                // Redirecting output requires UseShellExecute to be false; with it true, Start
                // throws.
                hpWSDInstall.UseShellExecute = false;
                hpWSDInstall.CreateNoWindow = true;
                proc.StartInfo = hpWSDInstall;
                proc.Start();
                // The output is drained so the tool cannot block on a full pipe; the wait has no
                // timeout, so a tool that hangs blocks the caller indefinitely.
                proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();

                // ExitCode is read only after WaitForExit, since it is not available while the
                // process is still running.
                exitCode = proc.ExitCode;
                m_logger.LogInfo("InstalWSD:StartNetworkSettingProcess - Exit Code :" + exitCode, LogCat.DEVELOPER);
            }
            catch (Exception ex)
            {
                m_logger.LogInfo("InstalWSD:StartNetworkSettingProcess - error :" + ex, LogCat.DEVELOPER);
            }
            finally
            {
                // Disposing in finally releases the process handle whether the start succeeded or
                // threw.
                proc.Dispose();
            }

            return exitCode;
        }

        /// <summary>
        /// Runs no tool and reports success unconditionally.
        /// </summary>
        public bool DisableDiscovery()
        {
            return true;
        }
        /// <summary>
        /// Uses the DIRECTED_INSTALL command where InstallDeviceSharingOn uses INSTALL; otherwise
        /// both delegate to StartProcess, which leaves portName unchanged unless the tool reports
        /// success.
        /// </summary>
        public bool InstallDeviceSharingOff(string ipv4Address, string ipv6Address, string guid, ref string portName)
        {
            bool isSuccess = false;
            m_logger.LogInfo("InstalWSD:InstallDeviceSharingOff with IPv4 Address: " + ipv4Address, LogCat.DEVELOPER);
            m_logger.LogInfo("InstalWSD:InstallDeviceSharingOff with IPv6 Address: " + ipv6Address, LogCat.DEVELOPER);
            m_logger.LogInfo("InstalWSD:InstallDeviceSharingOff Current directory: " + System.IO.Path.GetDirectoryName(Application.ExecutablePath), LogCat.DEVELOPER);
            isSuccess = StartProcess(ipv4Address, ipv6Address, guid, "DIRECTED_INSTALL", ref portName);
            return isSuccess;
        }
        public bool InstallDeviceSharingOn(string ipv4Address, string ipv6Address, string guid, ref string portName)
        {
            bool isSuccess = false;
            m_logger.LogInfo("InstalWSD:InstallDeviceSharingOn with IPv4 Address: " + ipv4Address, LogCat.DEVELOPER);
            m_logger.LogInfo("InstalWSD:InstallDeviceSharingOn with IPv6 Address: " + ipv6Address, LogCat.DEVELOPER);
            m_logger.LogInfo("InstalWSD:InstallDeviceSharingOn Current directory: " + System.IO.Path.GetDirectoryName(Application.ExecutablePath), LogCat.DEVELOPER);
            isSuccess = StartProcess(ipv4Address, ipv6Address, guid, "INSTALL", ref portName);

            m_logger.LogInfo("InstalWSD:InstallDeviceSharingOn result = " + isSuccess, LogCat.DEVELOPER);
            return isSuccess;
        }
        /// <summary>
        /// An empty or null IPv4 address skips the tool entirely and returns false. Only the IPv4
        /// address and the command reach the tool's command line.
        /// </summary>
        public bool StartProcess(string ipv4Address, string ipv6Address, string guid, string command, ref string portName)
        {

            bool isSuccess = false;
            Process proc = new Process();
            ProcessStartInfo hpWSDInstall;
            string result = string.Empty;
            string parameter = string.Empty;

            if (!string.IsNullOrEmpty(ipv4Address))
            {
                parameter = "--COMMAND " + command + " --IPV4ADDRESS " + QuoteArgument(ipv4Address);

                m_logger.LogInfo("InstalWSD:StartProcess Parameter: " + parameter, LogCat.DEVELOPER);
                
                //OS ARCH 
                // Checking Windows Architecture From 32Bit
                if (false == String.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))) 
                {
                    // Same architecture check as in StartNetworkSettingProcess.
                    hpWSDInstall = new ProcessStartInfo("HPWSDToolx64.exe", parameter);
                }
                else
                {
                    hpWSDInstall = new ProcessStartInfo("HPWSDToolx86.exe", parameter);   
                }


                try
                {
                    hpWSDInstall.RedirectStandardOutput = true;
                    hpWSDInstall.WindowStyle = ProcessWindowStyle.Hidden;
                    hpWSDInstall.UseShellExecute = false;
                    hpWSDInstall.CreateNoWindow = true;
                    // Standard error is redirected and read in the background, where it is
                    // dropped, so a tool that writes a lot to it cannot fill that pipe and stall.
                    hpWSDInstall.RedirectStandardError = true;
                    proc.StartInfo = hpWSDInstall;
                    proc.Start();
                    // Asynchronous error reading can begin only after Start; it runs alongside the
                    // synchronous read of standard output below.
                    proc.BeginErrorReadLine();
                    result = proc.StandardOutput.ReadToEnd();
                    proc.WaitForExit();

                    Int32 exitCode = proc.ExitCode;
                    if (exitCode == 1)
                    {
                        // The port name is everything from the first "WSD" to the end of the
                        // output; for output "Port created: WSD-01\r\n" it is "WSD-01\r\n",
                        // trailing newline included. If "WSD" does not appear, IndexOf returns -1,
                        // Substring throws, the catch logs it, and the method returns false with
                        // portName untouched.
                        portName = result.Substring(result.IndexOf("WSD"));
                        m_logger.LogInfo("InstalWSD:StartProcess - Port Name: " + portName, LogCat.DEVELOPER);
                        isSuccess = true;
                    }
                }
                catch (Exception ex)
                {
                    m_logger.LogInfo("InstalWSD:InstallDeviceSharingOn - error :" + ex, LogCat.DEVELOPER);
                }
                finally
                {
                    proc.Dispose();
                }
            }
            m_logger.LogInfo("InstalWSD:StartProcess - result: " + isSuccess, LogCat.DEVELOPER);
            return isSuccess;
        }

        /// <summary>
        /// A null or empty model name returns false without running the tool. Otherwise the model
        /// name is quoted and passed with the UNINSTALL command, and only exit code 1 counts as
        /// success.
        /// </summary>
        public bool DeleteDevice(string modelName)
        {

            bool isSuccess = false;

            Process proc = new Process();

            m_logger.LogInfo("InstalWSD:DeleteDevice Model Name: " + modelName, LogCat.DEVELOPER);
            if (!string.IsNullOrEmpty(modelName))
            {
                ProcessStartInfo hpWSDInstall;   
                
                // Checking Windows Architecture From 32Bit
                if (false == String.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))) 
                {
                    hpWSDInstall = new ProcessStartInfo("HPWSDToolx64.exe", "--COMMAND UNINSTALL --MODELNAME " + QuoteArgument(modelName));
                }
                else
                {
                    hpWSDInstall = new ProcessStartInfo("HPWSDToolx86.exe", "--COMMAND UNINSTALL --MODELNAME " + QuoteArgument(modelName));   
                }

                try
                {
                    hpWSDInstall.RedirectStandardOutput = true;
                    hpWSDInstall.WindowStyle = ProcessWindowStyle.Hidden;
                    hpWSDInstall.UseShellExecute = false;
                    hpWSDInstall.CreateNoWindow = true;
                    proc.StartInfo = hpWSDInstall;
                    proc.Start();
                    // The output is drained so the tool cannot block on a full pipe.
                    proc.StandardOutput.ReadToEnd();
                    proc.WaitForExit();
                    Int32 exitCode = proc.ExitCode;
                    if (1 == exitCode)
                        isSuccess = true;
                    else
                        isSuccess = false;                
                }
                catch (Exception ex)
                {
                    // A failed start or read lands here, so the caller sees false instead of an
                    // exception.
                    m_logger.LogInfo("InstalWSD:InstallDeviceSharingOn - error :" + ex, LogCat.DEVELOPER);
                    isSuccess = false;
                }
                finally
                {
                    proc.Dispose();
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Wraps a value in double quotes after removing any embedded quotes and trailing
        /// backslashes, so the value stays one argument and a final backslash cannot escape the
        /// closing quote. For example, `C:\dir\` becomes `"C:\dir"` and `a"b` becomes `"ab"`; null
        /// gives an empty quoted argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null)
                return "\"\"";
            return "\"" + value.Replace("\"", string.Empty).TrimEnd('\\') + "\"";
        }
    }
}
