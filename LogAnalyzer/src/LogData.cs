/*
 * Reads an installer log into memory once and turns it into a timed text report, a
 * system-information summary and, when asked, an Excel workbook of step durations for each run.
 * The constructor loads every line through LoadLogData. ScanData then walks the lines in order and
 * passes each one through a fixed sequence of marker checks that append report lines and time
 * paired start and end markers. Times are milliseconds since the line that opened the current run,
 * taken from each line's leading clock text. Pending start times sit in fields shared by all
 * checks, and ResetData clears them all whenever any step completes. PrintSystemInformation runs
 * separately and needs SpreadSheetFileName set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LogAnalyzer
{
    public class LogData
    {
        /// <summary>
        /// Every marker below is found with string.Contains anywhere in the line, so case, spacing
        /// and punctuation must match the log text exactly. The four level words that follow also
        /// decide, in TimeTextToMSec, whether a line's leading clock is parsed at all.
        /// </summary>
        private const string m_errorText = "!ERROR!";
        private const string m_warningText = "Warning";
        private const string m_informationText = "Information";
        private const string m_verboseText = "Verbose";
        /// <summary>
        /// MarkerCheckSystemInfo splits on this tag and keeps the piece after the first occurrence,
        /// which drops the method prefix before the tag.
        /// </summary>
        private const string m_systemInfoTag = "~~~";
        private const string m_markerSmartInstallExtract = "SmartInstall Extraction started ";
        private const string m_markerBootStrapLaunch = "Bootstrap was initially launched ";
        /// <summary>
        /// Opens a new run. The two spaces after the level word match how the level and message are
        /// joined in the log, and the same two-space gap is one of the separators TimeTextToMSec
        /// splits on.
        /// </summary>
        private const string m_markerInvocationStart = "Information  +++++++++++++++++++++++++++++++++++++++++++++++++";
        /// <summary>
        /// Finishing initialization and entering the system checks are both detected through
        /// page-entry and page-exit trace lines. The system checks start marker also turns on error
        /// reporting in MarkerCheck.
        /// </summary>
        private const string m_markerInitComplete = "CSIPageViewModelBase.OnPageLoad(): ]]] Entered Page: WelcomePage";
        private const string m_markerSystemChecksStart = "CSIPageViewModelBase.OnPageLoad(): ]]] Entered Page: SystemChecksPage";
        private const string m_markerSystemChecksComplete = "CSIPageViewModelBase.OnPageExit(): ]]] Exiting Page: SystemChecksPage";
        private const string m_markerPrepareToInstallStart = "InstallManager.PrepareToInstall(): ))) Entry.";
        /// <summary>
        /// Markers that end in "Status =" stop before the status value, so they match whatever
        /// status follows.
        /// </summary>
        private const string m_markerPrepareToInstallComplete = "InstallManager.FirePrepareToInstallCompleteEvent(): ))) Firing Prepare To Install Complete event.  Status = ";
        private const string m_markerPnPStart = "InstallManager.FirePnPConnectStartEvent(): ))) Firing PnPConnectStart event.  Status =";
        private const string m_markerPnPComplete = "InstallManager.FirePnPConnectCompleteEvent(): ))) Firing PnPConnectComplete event.  Status =";
        private const string m_markerNetworkDiscoveryStart = "InstallManager.StartNetworkDeviceDiscovery(): ))) Entry.";
        private const string m_markerNetworkDiscoveryComplete = "InstallManager.FireNetworkDeviceDiscoveryCompleteEvent(): ))) Firing Network Discovery Complete event.  Status =";
        private const string m_markerGetDiscoveredNetworkDevicesStart = "InstallManager.GetDiscoveredNetworkDevices(): ))) Entry.";
        private const string m_markerGetDiscoveredNetworkDevicesComplete = "InstallManager.GetDiscoveredNetworkDevices(): ))) DiscoveredDevices.Count";
        private const string m_markerInstallStart = "InstallManager.Install(): ))) Entry.";
        private const string m_markerInstallComplete = "InstallManager.FireInstallCompleteEvent(): ))) Firing Install Complete event.  Status =";
        private const string m_markerFinishInstallStart = "InstallManager.FinishInstall(): ))) Entry.";
        private const string m_markerFinishInstallComplete = "InstallManager.ThreadedFinishInstall(): FinishInstall() thread is complete.";
        private const string m_markerPostInstallStart = "InstallManager.PostInstall(): ))) Entry.";
        private const string m_markerPostInstallComplete = "InstallManager.FirePostInstallCompleteEvent(): ))) Firing Post Install Complete event.  Status =";
        private const string m_markerUninstallStart = "InstallManager.Uninstall(): ))) Entry.";
        private const string m_markerUninstallComplete = "InstallManager.FireUninstallCompleteEvent(): ))) Firing Uninstall Complete event.  Status =";
        private const string m_markerTestCertError = "Probable cause of error:  MISSING TEST CERTIFICATES.";
        private const string m_markerCancel = "InstallManager.Cancel(): ))) Cancel Initiated...";
        private const string m_markerInvocationExit = "ApplicationLaunch.Start(): -------- Installer Exit ";
        private const string m_markerTitle = "InstallerConfig.PopulateProductInfo(): Title:";
        private const string m_markerHWFirst = "InstallManager.Initialize(): Flag IsHWFirst = True";
        private const string m_markerReLaunch = "InstallManager.Initialize(): Flag IsReLaunch = True";
        private const string m_markerCsiVersion = "ApplicationLaunch.LogSystemInfo(): ~~~Assembly Version";
        private const string m_markerCurrentCulture = "ApplicationLaunch.LogSystemInfo(): ~~~Thread Current Culture";
        private const string m_markerMachineName = "ApplicationLaunch.LogSystemInfo(): ~~~Machine Name";
        private const string m_markerOSVersionString = "ApplicationLaunch.LogSystemInfo(): ~~~OS VersionString";
        private const string m_markerOSArchitecture = "ApplicationLaunch.LogSystemInfo(): ~~~OS Architecture";
        private const string m_markerPhysicalMemory = "ApplicationLaunch.LogSystemInfo(): ~~~Physical Memory reported";
        private const string m_markerSmartInstall = "InstallManager.IsSmartInstallDeviceConnected(): IsSmartInstallDeviceConnected = True";
        private const string m_markerPnPEventDescription = "USBConnectEngine.WriteDeviceInfo(): Description -";
        /// <summary>
        /// Connection-type markers are short phrases with no method prefix, so any line containing
        /// them counts, whatever logged it.
        /// </summary>
        private const string m_markerMinimumInstallSelected = ">>>>>>> Property Raised Minimum Selected";
        private const string m_markerUSBSelected = "Direct connect selected";
        private const string m_markerWiredNetworkSelected = "Wired network connect selected";
        private const string m_markerWirelessNetworkSelected = "Wireless network connect selected";
        private const string m_markerManagedPostInstallItemDescription = "PostInstallManager.LogActionItemInfo():    item.Command ";
        private const string m_markerPostInstallManagerExit = "PostInstallManager.Shutdown(): Requesting shutdown.";

        /// <summary>
        /// Start, end and name markers for the steps that get their own duration. Each start/end
        /// pair is timed by a matching Check, Start and End method group further down.
        /// </summary>
        private const string m_markerMSIName = "SWInstallPDUEngine.HandleMSIExecAction():    arguments =";
        private const string m_markerMSIStart = "SWInstallPDUEngine.ProcessAction(): MSIExec action received.";
        private const string m_markerMSIEnd = "MSIExecWrapper.MSIExecAction(): msiexec.exe returned";
        private const string m_markerDriverName = "DriverPDUEngine.DriverPackagePreInstall():    INF File:";
        private const string m_markerDriverStart = "DifxHandler.DriverPackagePreInstall(): Entry.";
        private const string m_markerDriverEnd = "DifxHandler.DriverPackagePreInstall(): DIFxServiceClient Preinstall returned success!  code =";
        private const string m_markerPreLoadCSIStart = "SWInstallPDUEngine.PrepareToInstall(): Processing PrepareToInstall actions for PDU: PreloadCSI";
        private const string m_markerPreLoadCSIEnd = "SWInstallPDUEngine.PrepareToInstall(): Done processing PrepareToInstall actions for PDU: PreloadCSI";
        private const string m_markerPrintDriverInstallStart = "DriverPDUEngine.HandlePrintUIAction(): PrintUI Command: InstallPrinterToPort";
        private const string m_markerPrintDriverInstallEnd = "DriverPDUEngine.HandlePrintUIAction(): Returning:";
        private const string m_markerCreatePortStart = "InstallManager.BuildNetworkPrintPath(): Entry.";
        private const string m_markerCreatePortEnd = "InstallManager.BuildNetworkPrintPath(): Returning: ";

        /// <summary>
        /// Structured results, a list of system information lines and of runs with their steps,
        /// which ExcelWriter receives at the end of ScanData when details are shown.
        /// </summary>
        PerformanceParseResults m_performanceResults;
        /// <summary>
        /// The human-readable report returned by GetPerformanceResultsData. Every report line in
        /// this class ends up here.
        /// </summary>
        StringBuilder m_performanceResultsData;
        StringBuilder m_systemInfo;
        /// <summary>
        /// Set only after PrintSystemInformation finds the machine name, OS architecture and memory
        /// lines. Until then each call rescans the log.
        /// </summary>
        bool m_printedSystemInformation;
        /// <summary>
        /// Never cleared, so the SmartInstall line is reported once per LogData, even across
        /// several runs or ScanData calls.
        /// </summary>
        bool m_printedSmartInstallInfo;

        //tracked marker locations
        int m_pnpStartTimeMS;
        /// <summary>
        /// False until the first connection-type line after the last reset. It decides whether
        /// ConnectionCheck labels a selection as the default or as a user choice.
        /// </summary>
        bool m_userSelectedConnection;

        LogFileStream m_logFileStream;
        List<string> m_loglines;
        /// <summary>
        /// Pending start times, in milliseconds relative to the run start. Zero means no start is
        /// pending, and each End method needs a value above zero before it records a step.
        /// </summary>
        int m_systemCheckStartTimeMS;
        string m_msiName;
        int m_msiStartTimeMS;
        string m_driverName;
        int m_driverStartTimeMS;
        int m_preloadStartTimeMS;
        int m_printDriverInstallStartTimeMS;
        int m_createPortStartTimeMS;
        int m_finishInstallStartTimeMS;
        /// <summary>
        /// Turned on by the system checks start marker and off at each run start, so error lines
        /// logged before system checks begin are not reported.
        /// </summary>
        bool m_showErrors;
        /// <summary>
        /// Absolute clock time, in milliseconds since midnight, of the line that opened the current
        /// run. Every relative time is measured from this value.
        /// </summary>
        int m_perfLogStartTimeMS;
        string m_userInstallTimeString;
        /// <summary>
        /// Relative time at which Finish Install completed. The exit handler uses it to report
        /// overall time and the wait time, then sets it back to zero.
        /// </summary>
        int m_userInstallTimeMS;
        /// <summary>
        /// Running sum of every recorded step duration in the current run, plus the Initialization
        /// time. It is reset at run start and at run exit.
        /// </summary>
        int m_activeInstallTime;

        /// <summary>
        /// Reads the whole log at once, so a LogData holds all lines in memory and later scans
        /// never touch the stream again.
        /// </summary>
        public LogData(LogFileStream logFileStream)
        {
            m_logFileStream = logFileStream;
            m_performanceResults = new PerformanceParseResults();
            m_performanceResults.SystemInformation = new List<string>();
            m_performanceResultsData = new StringBuilder();
            m_systemInfo = new StringBuilder();
            LoadLogData();
        }

        /// <summary>
        /// Incremented for every run start marker and never reset, so a second ScanData call on the
        /// same object keeps numbering runs from where the first left off.
        /// </summary>
        public int InvocationCount { get; private set; }

        public string SpreadSheetFileName { get; set; }

        public string SystemInformation
        {
            get { return m_systemInfo.ToString(); }
        }

        /// <summary>
        /// Appends the log file name, machine name, OS family, memory size and OS architecture to
        /// the report and to the system information sinks. The scan stops early once name, OS and
        /// memory have all been found.
        /// </summary>
        public void PrintSystemInformation()
        {
            if (!m_printedSystemInformation)
            {
                bool foundName = false;
                bool foundOS = false;
                bool foundMemory = false;
                // Derives the log name from the workbook name, for example "results.xlsx" gives
                // "results.log". The name must contain ".xlsx" for the cut to work.
                SetSystemInformation(SpreadSheetFileName.Substring(0, SpreadSheetFileName.IndexOf(".xlsx")) + ".log");

                foreach (string line in m_loglines)
                {
                    if (!foundName)
                    {
                        foundName = MarkerCheckSystemInfo(line, m_markerMachineName, "", "");
                    }
                    // Not gated by a found flag, so an OS family line is added for every matching
                    // line seen before the loop stops. Only these three kernel versions are
                    // mapped, and other versions add nothing.
                    if (line.Contains(m_markerOSVersionString))
                    {
                        if (line.Contains("Microsoft Windows NT 6.1."))
                            SetSystemInformation("OS Family Version             Windows 7");
                        else if(line.Contains("Microsoft Windows NT 6.0."))
                            SetSystemInformation("OS Family Version             Windows Vista");
                        else if (line.Contains("Microsoft Windows NT 5.1."))
                            SetSystemInformation("OS Family Version             Windows XP");
                    }
                    if (line.Contains(m_markerPhysicalMemory))
                    {
                        foundMemory = true;
                        // Splitting on the whole marker leaves the byte count as the second piece.
                        // After leading spaces are trimmed it must be digits only for long.Parse
                        // to succeed.
                        string[] markerDelimitors = new string[] { m_markerPhysicalMemory };
                        string[] markerText = line.Split(markerDelimitors, StringSplitOptions.None);
                        if (markerText.Length >= 2)
                        {
                            if (markerText[1] != null)
                            {
                                string txt = markerText[1].TrimStart(' ');
                                long rawRam = long.Parse(txt);
                                // Integer division by 1048576 gives whole megabytes, for example
                                // 8589934592 bytes becomes 8192 MB.
                                long mbRam = rawRam / (1024 * 1024);
                                SetSystemInformation("Physical RAM installed        " + mbRam + " MB");
                            }
                        }
                    }    
                    if (!foundOS)
                    {
                        foundOS = MarkerCheckSystemInfo(line, m_markerOSArchitecture, "", "");
                    }
                    if (foundName && foundOS && foundMemory)
                    {
                        m_printedSystemInformation = true;
                        break;
                    }
                }
            }
            // Runs on every call, even when the system information was already printed, so each
            // call adds one blank separator line.
            SetPerformanceResultsData("", true);
        }

        /// <summary>
        /// Walks every line once in log order. A run spans from a start marker to an exit marker,
        /// and each line goes through all checks in the order shown. With showDetails false, only
        /// the lines passed an explicit true reach the report, and no workbook is written.
        /// </summary>
        public void ScanData(bool showDetails)
        {
            Invocation invocation = null;

            foreach (string line in m_loglines)
            {
                //invocation start
                if (line.Contains(m_markerInvocationStart))
                {
                    // The list is created lazily at the first run start, so a log with no run
                    // start leaves Invocations null.
                    if (m_performanceResults.Invocations == null)
                    {
                        m_performanceResults.Invocations = new List<Invocation>();
                    }
                    invocation = new Invocation();
                    InvocationCount++;
                    invocation.Name = "CSI Run " + InvocationCount;
                    invocation.ExecutionSteps = new List<ExecutionStep>();
                    // Sets the time baseline and disables error reporting before the Start line is
                    // written, so this line itself shows as "00:00.00".
                    InitPerfLog(line);
                    SetPerformanceResultsData(GetRelativeMinSec(line) + " - Start.", true);

                    m_activeInstallTime = 0;
                }

                // These header values are always written, without a timestamp. Each keeps the text
                // after the last occurrence of its delimiter, so for Title the value after the
                // final colon is shown.
                MarkerCheckDelimitedValue(line, m_markerSmartInstallExtract, "           - SmartInstall Extraction started ", " started ", false, true);

                MarkerCheckDelimitedValue(line, m_markerBootStrapLaunch, "           - Bootstrap was initially launched ", " launched ", false, true);

                MarkerCheckDelimitedValue(line, m_markerCsiVersion, "           CSI Version:", "~~~Assembly Version", false, true);

                MarkerCheckDelimitedValue(line, m_markerTitle, "           Title: ", ":", false, true);

                MarkerCheckDelimitedValue(line, m_markerHWFirst, "           HWFirst = ", "=", false, true);

                MarkerCheckDelimitedValue(line, m_markerReLaunch, "           ReLaunch = ", "=", false, true);

                SmartInstallCheckDelimitedValue(line, m_markerSmartInstall, "           SmartInstall = ", "=", false, true);

                // Most milestones show only with showDetails. The test certificate, Plug-and-Play
                // complete, install and uninstall lines are forced on, and the USB Plug-and-Play
                // start line shows only when details are off.
                MarkerCheck(line, m_markerInitComplete, "   -- Initialize complete.", showDetails);
                
                MarkerCheck(line, m_markerSystemChecksStart, "   -- System Checks start.", showDetails);

                MarkerCheck(line, m_markerSystemChecksComplete, "   -- System Checks complete.", showDetails);

                MarkerCheck(line, m_markerMinimumInstallSelected, "   -- Minimum Install selected.", showDetails);

                MarkerCheck(line, m_markerPrepareToInstallStart, "   -- Prepare to Install start.", showDetails);

                MarkerCheck(line, m_markerTestCertError, "   ----- Missing Test Certificates Indication -----", true);

                MarkerCheck(line, m_markerPrepareToInstallComplete, "   -- Prepare to Install complete.", showDetails);
                
                // Runs before the Plug-and-Play checks, so a connection choice logged on the same
                // line as a Plug-and-Play marker is reported first.
                ConnectionCheck(line, true);

                MarkerCheck(line, m_markerPnPStart, "   --> USB Plug-and-Play started", showDetails == false);

                MarkerCheckDelimitedValue(line, m_markerPnPEventDescription, "    -- Plug-and-Play endpoint: ", "-", true, showDetails);

                MarkerCheck(line, m_markerPnPComplete, "   --> Plug-and-Play complete.", true);

                MarkerCheck(line, m_markerNetworkDiscoveryStart, "   -- Network Discovery start.", showDetails);

                MarkerCheck(line, m_markerNetworkDiscoveryComplete, "   -- Network Discovery complete.", showDetails);

                MarkerCheck(line, m_markerGetDiscoveredNetworkDevicesStart, "   -- Get Discovered Devices start.", showDetails);

                MarkerCheck(line, m_markerGetDiscoveredNetworkDevicesComplete, "   -- Get Discovered Devices complete.", showDetails);

                MarkerCheck(line, m_markerInstallStart, "   -- Install start.", true);

                MarkerCheck(line, m_markerInstallComplete, "   -- Install complete.", true);

                MarkerCheck(line, m_markerFinishInstallStart, "   -- Finish Install start.", showDetails);

                MarkerCheck(line, m_markerFinishInstallComplete, "   -- Finish Install complete.", showDetails);

                MarkerCheck(line, m_markerPostInstallStart, "   -- Post Install start.", showDetails);

                MarkerCheck(line, m_markerPostInstallComplete, "   -- Post Install complete.", showDetails);

                MarkerCheck(line, m_markerUninstallStart, "   -- Uninstall start.", true);

                MarkerCheck(line, m_markerUninstallComplete, "   -- Uninstall complete.", true);

                MarkerCheckDelimitedValue(line, m_markerManagedPostInstallItemDescription, "    -- Post Install Manager launching: ", "=", true, true);

                // Every step check receives the current run, so a step line seen before the first
                // run start marker would reach RecordStep with a null run.
                InitializeCheck(line, invocation, showDetails);

                SystemsChecksCheck(line, invocation, showDetails);

                PreloadCSICheck(line, invocation, showDetails);

                DriverCheck(line, invocation, showDetails);

                PnPCheck(line, invocation, showDetails);

                CreatePortCheck(line, invocation, showDetails);

                PrintDriverInstallCheck(line, invocation, showDetails);

                MSICheck(line, invocation, showDetails);

                FinishInstallCheck(line, invocation, showDetails);

                // Runs after the step checks, so on an error line any step that ends on that same
                // line is recorded before the MSI start time is cleared.
                ErrorCheck(line, invocation);
                
                if (line.Contains(m_markerInvocationExit))
                {
                    string relativeTimeMin = GetRelativeMinSec(line);
                    SetPerformanceResultsData(relativeTimeMin + " - Exit.", true);
                    SetPerformanceResultsData("", true);
                    // Only when Finish Install completed in this run. The wait figure is the
                    // finish time minus the summed step time: finish at 300000 ms with 180000 ms
                    // of steps records 120000 ms, shown as "02:00.00".
                    if (m_userInstallTimeMS > 0)
                    {
                        SetPerformanceResultsData("Overall Install time: " + MSecToMinSecString(m_userInstallTimeMS), true);
                        SetPerformanceResultsData("", true);
                        RecordStep("Waiting for User/Windows", invocation, m_userInstallTimeMS - m_activeInstallTime, true);
                        SetPerformanceResultsData("", true);
                        m_userInstallTimeMS = 0;
                    }
                    SetPerformanceResultsData("", true);
                    SetPerformanceResultsData("Total active install time:  " + MSecToMinSecString(m_activeInstallTime), true);
                    // The exit line's own relative time, which measures the whole run from its
                    // start marker to its exit marker.
                    SetPerformanceResultsData("Total user install time:    " + relativeTimeMin, true);
                    SetPerformanceResultsData("__________", true);
                    SetPerformanceResultsData("", true);
                    m_activeInstallTime = 0;

                    // A run is added to the results only when its exit marker is seen. A run that
                    // never logs an exit keeps its steps in the Invocation object but is not added
                    // to the list.
                    if (m_performanceResults.Invocations != null)
                    {
                        if (invocation != null)
                        {
                            m_performanceResults.Invocations.Add(invocation);
                        }
                    }
                }

                if (line.Contains(m_markerPostInstallManagerExit))
                {
                    string relativeTimeMin = GetRelativeMinSec(line);
                    SetPerformanceResultsData(relativeTimeMin + " - Post Install Exit.", true);
                    SetPerformanceResultsData("", true);
                }
            }
            // The workbook is written once, after every line has been scanned, with all completed
            // runs. Without a spreadsheet name it goes to a fixed default file in the current
            // directory.
            if (showDetails)
            {
                ExcelWriter excelWriter = new ExcelWriter();
                String targetFileName;
                if (SpreadSheetFileName == null) 
                {
                    targetFileName = "CSI_results.xlsx";
                }
                else 
                {
                    targetFileName = SpreadSheetFileName;
                }
                excelWriter.WriteResults(targetFileName, m_performanceResults);
            }
        }

        public String GetPerformanceResultsData()
        {
            return m_performanceResultsData.ToString();
        }

        /// <summary>
        /// Only IOException is caught. Its text goes into the report instead, leaving m_loglines
        /// empty or partly filled, and later scans work on whatever was read.
        /// </summary>
        private void LoadLogData()
        {
            m_loglines = new List<string>();
            try
            {
                // The reader disposes the stream when it finishes. A log that cannot be opened is
                // reported below like one that cannot be read.
                Stream fs = m_logFileStream.GetStream();
                // Open the file and read it back.    
                using (StreamReader sReader = new StreamReader(fs))
                {
                    string line = sReader.ReadLine();
                    while (line != null)
                    {
                        m_loglines.Add(line);
                        line = sReader.ReadLine();
                    }
                    sReader.Close();
                }
            }
            catch (IOException ex)
            {
                SetPerformanceResultsData("An IO exception has been thrown!", true);
                SetPerformanceResultsData(ex.ToString(), true);
            }
        }

        /// <summary>
        /// Appends the message when the line contains the marker and show is true. Separately, on
        /// every call it turns on error reporting when the line holds the system checks start
        /// marker, whatever marker was passed in, so this happens however many MarkerCheck calls a
        /// line goes through.
        /// </summary>
        private void MarkerCheck(string line, string marker, string message, bool show)
        {
            if (show)
            {
                if (line.Contains(marker))
                {
                    SetPerformanceResultsData(GetRelativeMinSec(line) + message, show);
                }
            }
            if (line.Contains(m_markerSystemChecksStart))
            {
                m_showErrors = true;
            }
        }
        /// <summary>
        /// Returns true only when the marker is present and the line contains the tag, so callers
        /// can stop looking once a value is written. The value written is the text after the first
        /// tag, up to the next one if there is one.
        /// </summary>
        private bool MarkerCheckSystemInfo(string line, string marker, string leadText, string message)
        {
            string[] markerDelimitors;
            if (line.Contains(marker))
            {
                markerDelimitors = new string[] { m_systemInfoTag };
                string[] markerText = line.Split(markerDelimitors, StringSplitOptions.None);
                if (markerText.Length >= 2)
                {
                    SetSystemInformation(leadText + message + markerText[1]);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the text after the last occurrence of the delimiter, optionally prefixed with the
        /// relative time. If the delimiter is absent the split returns the whole line, so the whole
        /// line is appended.
        /// </summary>
        private void MarkerCheckDelimitedValue(string line, string marker, string message, string delimiter, bool showTime, bool show)
        {
            string[] markerDelimitors;
            if (line.Contains(marker))
            {
                markerDelimitors = new string[] { delimiter };
                string[] markerText = line.Split(markerDelimitors, StringSplitOptions.None);
                if (markerText.Length >= 1)
                {
                    if (showTime)
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + message + markerText[markerText.Length - 1], show);
                    }
                    else
                    {
                        SetPerformanceResultsData(message + markerText[markerText.Length - 1], show);
                    }
                }
            }
        }

        /// <summary>
        /// Initialization has no start marker: the time from the run start to the welcome page
        /// entry is the step duration.
        /// </summary>
        private void InitializeCheck(string line, Invocation invocation, bool show)
        {
            InitializeCheckEnd(line, invocation, show);
        }

        private void InitializeCheckEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (line.Contains(m_markerInitComplete))
                {
                    int relativeTimeMs = GetRelativeTimeMS(line);
                    m_activeInstallTime += relativeTimeMs;
                    RecordStep("Initialization", invocation, relativeTimeMs, show);
                    // Clears every pending start time and name. A start marker seen before the
                    // welcome page, such as an early MSI start, is dropped here.
                    ResetData();
                }
            }
        }

        /// <summary>
        /// End runs before Start and Name, so an end marker is matched against a start and name
        /// captured on earlier lines, never against values taken from the same line.
        /// </summary>
        private void MSICheck(string line, Invocation invocation, bool show)
        {
            MSICheckEnd(line, invocation, show);
            MSICheckStart(line);
            MSICheckName(line);
        }

        private void MSICheckName(string line)
        {
            if (line.Contains(m_markerMSIName))
            {
                // The whole line is lowercased before splitting on ".msi", and the first piece is
                // everything before the first ".msi". Its last backslash segment becomes the name.
                // For example "... arguments = /i \"C:\\Pkg\\Foo.MSI\"" gives "foo.msi".
                string[] arguments = line.ToLowerInvariant().Split(new string[] { ".msi" }, StringSplitOptions.None);
                // Fewer than two pieces means the line has no ".msi" text, and the previous name
                // is kept.
                if (arguments.Count<string>() > 1)
                {
                    string args = arguments[0];

                    string[] msiSplit = args.Split(new string[] { "\\" }, StringSplitOptions.None);
                    if (msiSplit.Count<string>() > 0)
                    {
                        m_msiName = msiSplit[(msiSplit.Count<string>() - 1)] + ".msi";
                    }
                }
            }
        }

        private void MSICheckStart(string line)
        {
            if (line.Contains(m_markerMSIStart))
            {
                // Only the first start after a reset is kept, so nested or repeated start markers
                // do not move the start forward. A start exactly at the run start time stays zero
                // and counts as none.
                if (m_msiStartTimeMS.Equals(0))
                {
                    m_msiStartTimeMS = GetRelativeTimeMS(line);
                }
            }
        }

        private void MSICheckEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (m_msiStartTimeMS > 0)
                {
                    // Both a start time and a name are needed. An end marker with no captured name
                    // is ignored and leaves the start pending.
                    if (!string.IsNullOrEmpty(m_msiName))
                    {
                        if (line.Contains(m_markerMSIEnd))
                        {
                            int relativeTimeEnd = GetRelativeTimeMS(line);
                            // Relative times for both ends, so the run baseline cancels out. A
                            // start at 12000 ms and an end at 45500 ms record 33500 ms, shown as
                            // "00:33.50".
                            int delta = relativeTimeEnd - m_msiStartTimeMS;
                            m_activeInstallTime += delta;
                            RecordStep(m_msiName, invocation, delta, show);
                            ResetData();
                        }
                    }
                }
            }
        }

        private void SystemsChecksCheck(string line, Invocation invocation, bool show)
        {
            SystemsChecksCheckEnd(line, invocation, show);
            SystemsChecksCheckStart(line);
        }

        private void SystemsChecksCheckStart(string line)
        {
            if (line.Contains(m_markerSystemChecksStart))
            {
                if (m_systemCheckStartTimeMS.Equals(0))
                {
                    m_systemCheckStartTimeMS = GetRelativeTimeMS(line);
                }
            }
        }

        private void SystemsChecksCheckEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (m_systemCheckStartTimeMS > 0)
                {
                    if (line.Contains(m_markerSystemChecksComplete))
                    {
                        int currentTimeValueMs = GetRelativeTimeMS(line);
                        int delta = currentTimeValueMs - m_systemCheckStartTimeMS;
                        m_activeInstallTime += delta;
                        RecordStep("System Checks", invocation, delta, show);
                        ResetData();
                    }
                }
            }
        }

        private void DriverCheck(string line, Invocation invocation, bool show)
        {
            DriverCheckEnd(line, invocation, show);
            DriverCheckStart(line);
            DriverCheckName(line);
        }

        private void DriverCheckName(string line)
        {
            if (line.Contains(m_markerDriverName))
            {
                // The name is the lowercased text after the last colon in the line, with any
                // leading space kept. A path with a drive letter therefore keeps only the part
                // after the drive's colon.
                string[] arguments = line.ToLowerInvariant().Split(new string[] { ":" }, StringSplitOptions.None);
                if (arguments.Count<string>() > 1)
                {
                    m_driverName = arguments[(arguments.Count<string>() - 1)];
                }
            }
        }

        private void DriverCheckStart(string line)
        {
            if (line.Contains(m_markerDriverStart))
            {
                if (m_driverStartTimeMS.Equals(0))
                {
                    m_driverStartTimeMS = GetRelativeTimeMS(line);
                }
            }
        }

        private void DriverCheckEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (m_driverStartTimeMS > 0)
                {
                    if (!string.IsNullOrEmpty(m_driverName))
                    {
                        if (line.Contains(m_markerDriverEnd))
                        {
                            int relativeTimeEnd = GetRelativeTimeMS(line);
                            int delta = relativeTimeEnd - m_driverStartTimeMS;
                            m_activeInstallTime += delta;
                            // The driver name is appended right after the colon to label the step
                            // in the report and workbook.
                            RecordStep("Driver Preload:" + m_driverName, invocation, delta, show);
                            ResetData();
                        }
                    }
                }
            }
        }

        private void PreloadCSICheck(string line, Invocation invocation, bool show)
        {
            PreloadCSICheckEnd(line, invocation, show);
            PreloadCSICheckStart(line);
        }

        private void PreloadCSICheckStart(string line)
        {
            if (line.Contains(m_markerPreLoadCSIStart))
            {
                if (m_preloadStartTimeMS.Equals(0))
                {
                    m_preloadStartTimeMS = GetRelativeTimeMS(line);
                }
            }
        }

        /// <summary>
        /// Timed from the first PreloadCSI start marker to the matching done marker. Any other step
        /// that completes in between resets the start, so this step is then skipped.
        /// </summary>
        private void PreloadCSICheckEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (m_preloadStartTimeMS > 0)
                {
                    if (line.Contains(m_markerPreLoadCSIEnd))
                    {
                        int relativeTimeEnd = GetRelativeTimeMS(line);
                        int delta = relativeTimeEnd - m_preloadStartTimeMS;
                        m_activeInstallTime += delta;
                        RecordStep("CSI Preload", invocation, delta, show);
                        ResetData();
                    }
                }
            }
        }

        private void PrintDriverInstallCheck(string line, Invocation invocation, bool show)
        {
            PrintDriverInstallEnd(line, invocation, show);
            PrintDriverInstallStart(line);
        }

        private void PrintDriverInstallStart(string line)
        {
            if (line.Contains(m_markerPrintDriverInstallStart))
            {
                if (m_printDriverInstallStartTimeMS.Equals(0))
                {
                    m_printDriverInstallStartTimeMS = GetRelativeTimeMS(line);
                }
            }
        }

        /// <summary>
        /// The end marker is a general return trace of the print UI handler, so the first return
        /// after the start closes the step, whatever the command was.
        /// </summary>
        private void PrintDriverInstallEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (m_printDriverInstallStartTimeMS > 0)
                {
                    if (line.Contains(m_markerPrintDriverInstallEnd))
                    {
                        int relativeTimeEnd = GetRelativeTimeMS(line);
                        int delta = relativeTimeEnd - m_printDriverInstallStartTimeMS;
                        m_activeInstallTime += delta;
                        RecordStep("Print Driver Install", invocation, delta, show);
                        ResetData();
                    }
                }
            }
        }

        private void CreatePortCheck(string line, Invocation invocation, bool show)
        {
            CreatePortEnd(line, invocation, show);
            CreatePortStart(line);
        }

        private void CreatePortStart(string line)
        {
            if (line.Contains(m_markerCreatePortStart))
            {
                if (m_createPortStartTimeMS.Equals(0))
                {
                    m_createPortStartTimeMS = GetRelativeTimeMS(line);
                }
            }
        }

        /// <summary>
        /// Port creation is timed from the network print path builder's entry line to its return
        /// line.
        /// </summary>
        private void CreatePortEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (m_createPortStartTimeMS > 0)
                {
                    if (line.Contains(m_markerCreatePortEnd))
                    {
                        int relativeTimeEnd = GetRelativeTimeMS(line);
                        int delta = relativeTimeEnd - m_createPortStartTimeMS;
                        m_activeInstallTime += delta;
                        RecordStep("Port Creation", invocation, delta, show);
                        ResetData();
                    }
                }
            }
        }

        private void PnPCheck(string line, Invocation invocation, bool show)
        {
            PnPEnd(line, invocation, show);
            PnPStart(line);
        }

        private void PnPStart(string line)
        {
            if (line.Contains(m_markerPnPStart))
            {
                if (m_pnpStartTimeMS.Equals(0))
                {
                    m_pnpStartTimeMS = GetRelativeTimeMS(line);
                }
            }
        }

        /// <summary>
        /// Timed from the first Plug-and-Play start marker after a reset to the next complete
        /// marker. Connection choices are also cleared by the reset that follows.
        /// </summary>
        private void PnPEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (m_pnpStartTimeMS > 0)
                {
                    if (line.Contains(m_markerPnPComplete))
                    {
                        int relativeTimeEnd = GetRelativeTimeMS(line);
                        int delta = relativeTimeEnd - m_pnpStartTimeMS;
                        m_activeInstallTime += delta;
                        RecordStep("Plug-and-Play", invocation, delta, show);
                        ResetData();
                    }
                }
            }
        }

        private void FinishInstallCheck(string line, Invocation invocation, bool show)
        {
            FinishInstallCheckEnd(line, invocation, show);
            FinishInstallCheckStart(line);
        }

        private void FinishInstallCheckStart(string line)
        {
            if (line.Contains(m_markerFinishInstallStart))
            {
                if (m_finishInstallStartTimeMS.Equals(0))
                {
                    m_finishInstallStartTimeMS = GetRelativeTimeMS(line);
                }
            }
        }

        /// <summary>
        /// Besides its own duration, this records the completion time that the exit handler treats
        /// as the end of the user-visible install.
        /// </summary>
        private void FinishInstallCheckEnd(string line, Invocation invocation, bool show)
        {
            if (!string.IsNullOrEmpty(line))
            {
                if (m_finishInstallStartTimeMS > 0)
                {
                    if (line.Contains(m_markerFinishInstallComplete))
                    {
                        int currentTimeValueMs = GetRelativeTimeMS(line);
                        int delta = currentTimeValueMs - m_finishInstallStartTimeMS;
                        m_activeInstallTime += delta;
                        m_userInstallTimeMS = currentTimeValueMs;
                        m_userInstallTimeString = GetRelativeMinSec(line);
                        RecordStep("Finish Install", invocation, delta, show);
                        ResetData();
                    }
                }
            }
        }

        /// <summary>
        /// Only active after system checks begin in the current run. A cancel is recognized only
        /// when the cancel marker appears on the same line as the error tag. Either kind clears the
        /// pending MSI start, so an MSI that fails does not produce a step when a later msiexec
        /// return line appears.
        /// </summary>
        private void ErrorCheck(string line, Invocation invocation)
        {
            if (m_showErrors)
            {
                if (line.Contains(m_errorText))
                {
                    if (line.Contains(m_markerCancel))
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + "   -----Canceled by User-----", true);
                    }
                    else
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + "   !!!ERROR!!!", true);
                    }
                    m_msiStartTimeMS = 0;
                }
            }
        }
        /// <summary>
        /// Delegates to MarkerCheckDelimitedValue, then blocks later calls once a line with the
        /// marker has been seen.
        /// </summary>
        private void SmartInstallCheckDelimitedValue(string line, string marker, string message, string delimiter, bool showTime, bool show)
        {
            if (!m_printedSmartInstallInfo)
            {
                MarkerCheckDelimitedValue(line, marker, message, delimiter, showTime, show);
                if (line.Contains(marker))
                {
                    m_printedSmartInstallInfo = true;
                }
            }
        }

        /// <summary>
        /// Adds the step to the run's list and writes an indented duration line to the report. The
        /// report line appears only when show is true, but the step is always stored for the
        /// workbook.
        /// </summary>
        private void RecordStep(string text, Invocation invocation, int duration, bool show)
        {
            ExecutionStep executionStep = new ExecutionStep();
            executionStep.Name = text;
            executionStep.Duration = duration;
            executionStep.DurationText = MSecToMinSecString(duration);
            invocation.ExecutionSteps.Add(executionStep);
            SetPerformanceResultsData("                " + executionStep.DurationText + ": " + executionStep.Name, show);
        }

        /// <summary>
        /// Shared by every completed step. Finishing any step also drops the pending starts of all
        /// other steps and the captured MSI and driver names, and makes the next connection choice
        /// count as the default again.
        /// </summary>
        private void ResetData()
        {
            m_systemCheckStartTimeMS = 0;
            m_msiStartTimeMS = 0;
            m_msiName = string.Empty;
            m_driverStartTimeMS = 0;
            m_driverName = string.Empty;
            m_preloadStartTimeMS = 0;
            m_printDriverInstallStartTimeMS = 0;
            m_createPortStartTimeMS = 0;
            m_pnpStartTimeMS = 0;
            m_finishInstallStartTimeMS = 0;
            m_userSelectedConnection = false;
        }

        /// <summary>
        /// Errors stay off until the next system checks start marker, even if they were on in the
        /// previous run.
        /// </summary>
        private void InitPerfLog(string line)
        {
            m_perfLogStartTimeMS = TimeTextToMSec(line);
            m_showErrors = false;
        }

        /// <summary>
        /// Parses the clock at the start of the line into milliseconds since midnight. The line
        /// must be at least 20 characters long. For "01:02:03.456  Information ..." the first 20
        /// characters split into "01", "02", "03", "456", "Inform", giving 3600000 + 120000 + 3000
        /// + 456 = 3723456.
        /// </summary>
        private int TimeTextToMSec(string timeText)
        {
            //split with ':' and '.' and spaces         
            string[] timeTextSplit = new string[] { ":", ":", ".", "  " };
            string[] timeValues = timeText.Substring(0, 20).Split(timeTextSplit, StringSplitOptions.None);
            int relativeTimeMs = 0;
            // Lines with none of the four level words return 0, so their relative time becomes the
            // negative of the run baseline.
            if (timeText.Contains(m_informationText) || timeText.Contains(m_verboseText) || timeText.Contains(m_warningText) || timeText.Contains(m_errorText))
            {
                if (timeValues.Length >= 4)
                {
                    int hrs=int.Parse(timeValues[0]);
                    int mins = int.Parse(timeValues[1]);
                    int secs = int.Parse(timeValues[2]);
                    int millisecs = int.Parse(timeValues[3]);
                    relativeTimeMs = (hrs * 60 * 60 * 1000) + (mins * 60 * 1000) + (secs * 1000) + millisecs;
                }
            }
            return relativeTimeMs;
        }

        private string GetRelativeMinSec(string line)
        {
            int relativeTimeMs = GetRelativeTimeMS(line);
            string minsec = MSecToMinSecString(relativeTimeMs);
            return minsec;
        }

        /// <summary>
        /// A line with an earlier clock than the run start, such as one logged after midnight,
        /// gives a negative value.
        /// </summary>
        private int GetRelativeTimeMS(string line)
        {
            int timeValueMs = TimeTextToMSec(line);
            int relativeTimeMs = timeValueMs - m_perfLogStartTimeMS;
            return relativeTimeMs;
        }

        /// <summary>
        /// Minutes are not wrapped into hours, so 3723456 ms gives "62:03.45". Seconds and
        /// hundredths are cut off, not rounded: 5079 ms gives "00:05.07".
        /// </summary>
        private string MSecToMinSecString(int inputMS)
        {
            int mins = inputMS / (1000 * 60);
            int secs = inputMS - (mins * 60 * 1000);
            int ss = secs / 1000;
            // The leftover hundredths of a second. For example, 83456 ms gives "01:23.45".
            int hundredths = (inputMS - (mins * 60 * 1000) - (ss * 1000)) / 10;

            StringBuilder sb = new StringBuilder("");
            if (mins < 10)
            {
                sb.Append("0");
            }
            sb.Append(mins).Append(":");

            if (ss < 10)
            {
                sb.Append("0");
            }
            sb.Append(ss).Append(".");

            // hundredths is at most 99 for non-negative input, so the one-digit branch pads with a
            // zero and the last branch takes both digits.
            if (hundredths.ToString().Length.Equals(0))
            {
                sb.Append("00");
            }
            else if (hundredths.ToString().Length.Equals(1))
            {
                sb.Append("0").Append(hundredths);
            }
            else
            {
                sb.Append(hundredths.ToString().Substring(0, 2));
            }


            return sb.ToString();
        }

        /// <summary>
        /// The single gate for report output: with show false the text is discarded and nothing
        /// else changes.
        /// </summary>
        private void SetPerformanceResultsData(string data, bool show)
        {
            if (show)
            {
                m_performanceResultsData.Append(data).AppendLine();
            }
        }

        /// <summary>
        /// Writes the same line unconditionally to the report, to the SystemInformation text and to
        /// the workbook's system list, so system lines ignore any show flag.
        /// </summary>
        private void SetSystemInformation(string data)
        {
            m_performanceResultsData.Append(data).AppendLine();
            m_systemInfo.Append(data).AppendLine();
            m_performanceResults.SystemInformation.Add(data);

        }

        /// <summary>
        /// The first connection line after a reset is labeled as the default, and any later one
        /// before the next reset is labeled as the user's choice. Only the first matching phrase on
        /// a line is reported, in USB, wired, wireless order.
        /// </summary>
        private void ConnectionCheck(string line, bool show)
        {
            if (show)
            {
                if (!m_userSelectedConnection)
                {
                    if (line.Contains(m_markerUSBSelected))
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + "    --- USB Connection selected (Default)", show);
                        m_userSelectedConnection = true;
                    }
                    else if (line.Contains(m_markerWiredNetworkSelected))
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + "    --- Wired Network Connection selected (Default)", show);
                        m_userSelectedConnection = true;
                    }
                    else if (line.Contains(m_markerWirelessNetworkSelected))
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + "    --- Wireless Network Connection selected (Default)", show);
                        m_userSelectedConnection = true;
                    }
                }
                else
                {
                    if (line.Contains(m_markerUSBSelected))
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + "    --- User selected USB Connection", show);
                        m_userSelectedConnection = true;
                    }
                    else if (line.Contains(m_markerWiredNetworkSelected))
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + "    --- User selected Wired Network Connection", show);
                        m_userSelectedConnection = true;
                    }
                    else if (line.Contains(m_markerWirelessNetworkSelected))
                    {
                        SetPerformanceResultsData(GetRelativeMinSec(line) + "    --- User selected Wireless Network Connection", show);
                        m_userSelectedConnection = true;
                    }
                }
            }
        }
    }
}
