/*
 * Command-line entry point that gathers install logs and uploads them. When a ProductName option
 * is given, PackageDiscovery is initialized with the two service adapters and asked for the upload
 * file name. That name must resolve inside the temp folder. The two known log files found in the
 * temp folder are zipped under that name, and FileUpload sends the zip. Every path, including
 * exceptions, returns exit code 0, so results show only in the log.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Ionic.Zip;

namespace IXVEVO.CSI.InstallReportUploader
{
    public static class Program
    {
        private static readonly NLog.Logger m_logger = NLog.LogManager.GetLogger("InstallReportUploader");
        private static PackageDiscovery m_packageDiscovery = new PackageDiscovery();

        /// <summary>
        /// Both adapters are built when Program is first used, so their registry URL lookups run
        /// before Main parses arguments.
        /// </summary>
        private static HPUFileTransferServiceAdapter m_fileTransferServiceAdapter = new HPUFileTransferServiceAdapter();
        private static HPUCCatalogServiceAdapter m_catalogServiceAdapter = new HPUCCatalogServiceAdapter();

        private static string m_installReportLog = "hpbcsiInstallReport.log";
        private static string m_installTimeLog = "hpbcsiInstallTime.csv";

        private static FileUpload m_fileUpload = new FileUpload();

        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                // Example: -ProductName="IXVEVO X" gives key "productname" and value "ixvevo x".
                // StringDictionary stores keys in lowercase.
                StringDictionary commandLine = ParseCmdLine(args);
                // Null args give a single placeholder entry, so the count is 1 and control reaches
                // the not-found message rather than the no-parameter one.
                if (commandLine.Count > 0)
                {
                    if (commandLine.ContainsKey("productname"))
                    {
                        m_packageDiscovery.Initialize(m_catalogServiceAdapter, m_fileTransferServiceAdapter);
                        string fileName = m_packageDiscovery.GetUploadFileName(commandLine["productname"]);

                        if (fileName.Equals(string.Empty))
                        {
                            m_logger.Info("No packages found to get upload filename from");
                            return 0;
                        }

                        // Example: "a.zip" resolves to a path inside temp and passes; "..\a.zip"
                        // resolves to temp's parent and is rejected before anything is written.
                        if (!IsInsideTempFolder(fileName))
                        {
                            m_logger.Error("Upload filename '{0}' does not resolve to a file inside the temp folder", fileName);
                            return 0;
                        }
                        using (var zip = new ZipFile())
                        {
                            int foundFile = 0;

                            // Add install report log
                            if (File.Exists(Path.GetTempPath() + m_installReportLog))
                            {
                                m_logger.Info("Found file {0}, adding to zip", m_installReportLog);
                                // An empty directory name in the archive places the file at the
                                // zip root.
                                zip.AddFile(Path.GetTempPath() + m_installReportLog, "");
                                ++foundFile;
                            }

                            // Add install time log
                            if (File.Exists(Path.GetTempPath() + m_installTimeLog))
                            {
                                m_logger.Info("Found file {0}, adding to zip", m_installTimeLog);
                                zip.AddFile(Path.GetTempPath() + m_installTimeLog, "");
                                ++foundFile;
                            }

                            // Don't save empty zip file
                            if (foundFile < 1)
                                return 0;

                            // Save zip file
                            zip.Save(Path.GetTempPath() + fileName);
                        }

                        // Upload zip file
                        m_fileUpload.Upload(fileName);

                        return 0;
                    }
                    
                    m_logger.Info("Parameter: -ProductName=\"IXVEVO ...\" was not found");
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception reaching here is logged, and the exit code is still 0.
                m_logger.ErrorException("Failed to create and upload install reports", ex);
                return 0;
            }
            m_logger.Info("No parameter passed in so exiting");
            return 0;
        }

        /// <summary>
        /// The length test rejects a name that resolves to the temp folder itself; the prefix
        /// compare ignores case, as Windows paths do.
        /// </summary>
        private static bool IsInsideTempFolder(string fileName)
        {
            string tempPath = Path.GetFullPath(Path.GetTempPath());
            string fullPath = Path.GetFullPath(Path.GetTempPath() + fileName);
            return fullPath.Length > tempPath.Length &&
                   fullPath.StartsWith(tempPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Parses command line parameters
        /// </summary>
        /// <param name="args">An array of strings like args[] in Main()</param>
        public static StringDictionary ParseCmdLine(string[] args)
        {
            var parameters = new StringDictionary();

            if (args == null)
            {
                parameters.Add("0", "0");          // There should be at least one parameter
                return parameters;
            }

            // Arguments that start with neither '-' nor '/' are ignored entirely.
            IEnumerable<string> cmdLineArgsFiltered = args.Where(arg => arg.StartsWith("-") || arg.StartsWith("/"));
            
            foreach (var arg in cmdLineArgsFiltered)
            {
                m_logger.Info("Commandline option ---> {0}", arg);

                if (arg.Contains("="))
                {
                    // The name skips the leading dash or slash and ends before the first '='; the
                    // value is everything after it, trimmed and lowercased. Example: "/Mode= Fast"
                    // gives name "Mode" and value "fast"; a later "-mode=x" is dropped because the
                    // key lookup ignores case.
                    var parameterName = arg.Substring(1, arg.IndexOf("=") - 1);
                    var parameterValue = arg.Substring(arg.IndexOf("=") + 1).Trim().ToLowerInvariant();

                    if (!parameters.ContainsKey(parameterName))
                    {
                        parameters.Add(parameterName, parameterValue);  // Don't allow duplicate parameters
                    }
                }
                else
                {
                    // Allow parameters without regular assignment
                    var parameterName = arg.Trim().ToLowerInvariant();
                    // Without '=', the key keeps the leading dash or slash: "-Verbose" gives key
                    // "-verbose" and value "-Verbose".
                    var parameterValue = arg.Trim();

                    if (!parameters.ContainsKey(parameterName))
                    {
                        parameters.Add(parameterName, parameterValue);  // Don't allow duplicate parameters
                    }
                }
            }

            return parameters;
        }
    }
}
