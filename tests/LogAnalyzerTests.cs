/*
 * Runs the log analyzer end to end on a per-test copy of a sample installer log, then checks the
 * text report and the spreadsheet it writes. The constructor copies the sample from beside the
 * test binaries to a unique temp path. Analyse drives LogData through system information and then
 * the scan. Dispose removes the copy and the workbook, whose name is derived from the copy's name.
 * Each test builds its own LogData, so tests share only the sample they read.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using LogAnalyzer;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>
    /// LogData on data/installer.log: two runs, the first with initialization, system checks, CSI
    /// and driver preload, an MSI and Plug-and-Play; the second with an MSI that fails.
    /// </summary>
    public class LogAnalyzerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, and each instance gets a fresh GUID. Parallel or
        /// repeated runs therefore never collide on the copy or on the .xlsx derived from it.
        /// </summary>
        private readonly string m_log = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N") + ".log");

        public LogAnalyzerTests()
        {
            // The copy does not overwrite, and the unique name means the target never exists
            // beforehand. A missing sample makes construction throw, so the test fails before it
            // runs.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "installer.log"), m_log);
        }

        public void Dispose()
        {
            File.Delete(m_log);
            // File.Delete does not throw for an absent file, so tests that never produce a
            // workbook still clean up quietly.
            File.Delete(Path.ChangeExtension(m_log, ".xlsx"));
        }

        /// <summary>
        /// The spreadsheet name has to be set before ScanData, which writes to it. System
        /// information is gathered first, then the runs are scanned. details decides whether each
        /// step reaches the report and the spreadsheet.
        /// </summary>
        private LogData Analyse(bool details)
        {
            LogData data = new LogData(new LogFileStream(m_log));
            data.SpreadSheetFileName = Path.ChangeExtension(m_log, ".xlsx");
            data.PrintSystemInformation();
            data.ScanData(details);
            return data;
        }

        [Fact]
        public void ReportsSystemAndEachRunsTimes()
        {
            LogData data = Analyse(false);
            string report = data.GetPerformanceResultsData();
            Assert.Equal(2, data.InvocationCount);
            // SystemInformation puts the log path and a newline before the machine details.
            Assert.Contains(m_log + Environment.NewLine + "Machine Name   PRINTLAB-01", data.SystemInformation);
            Assert.Contains("OS Family Version             Windows 7", report);
            Assert.Contains("Physical RAM installed        8192 MB", report);
            Assert.Contains("02:10.75   --> Plug-and-Play complete.", report);
            // Each run gets its own total, and the error marker and second total come from the
            // shorter, failed second run.
            Assert.Contains("Total active install time:  01:43.50", report);
            Assert.Contains("00:20.00   !!!ERROR!!!", report);
            Assert.Contains("Total active install time:  00:03.05", report);
            // Without details, per-step phase names such as System Checks stay out of the report.
            Assert.DoesNotContain("System Checks", report);
        }

        [Fact]
        public void DetailsWriteEveryStepToTheSpreadsheet()
        {
            // With details, the report adds indented MSI durations and completed phases with their
            // elapsed times.
            string report = Analyse(true).GetPerformanceResultsData();
            Assert.Contains("                00:45.00: demosoftware.msi", report);
            Assert.Contains("00:06.05   -- System Checks complete.", report);

            using (SpreadsheetDocument book = SpreadsheetDocument.Open(Path.ChangeExtension(m_log, ".xlsx"), false))
            {
                // Flattens the single worksheet into rows of cell texts, so each assertion
                // compares a whole row. A workbook with more than one worksheet makes Single
                // throw.
                string[][] rows = book.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>()
                    .Select(r => r.Elements<Cell>().Select(c => c.InnerText).ToArray()).ToArray();
                Assert.Equal(new[] { "Physical RAM installed        8192 MB" }, rows[5]);
                // Skips to the first run's header, so later indexes count from the per-run step
                // tables.
                string[][] steps = rows.SkipWhile(r => r.FirstOrDefault() != "CSI Run 1").ToArray();
                Assert.Equal(new[] { "CSI Run 1", "Duration (ms)", "Duration" }, steps[0]);
                // A step row holds the name, the duration in milliseconds and the same duration as
                // minutes:seconds.hundredths; 2500 ms becomes 00:02.50.
                Assert.Equal(new[] { "Initialization", "2500", "00:02.50" }, steps[1]);
                Assert.Equal(new[] { "System Checks", "4250", "00:04.25" }, steps[2]);
                Assert.Equal(new[] { "CSI Preload", "15500", "00:15.50" }, steps[3]);
                Assert.Equal(new[] { "Driver Preload: demoprinter.inf", "15500", "00:15.50" }, steps[4]);
                Assert.Equal(new[] { "demosoftware.msi", "45000", "00:45.00" }, steps[5]);
                Assert.Equal(new[] { "Plug-and-Play", "20750", "00:20.75" }, steps[6]);
                // steps[7] separates the runs, and steps[8] starts the second run's table.
                Assert.Equal(new[] { "CSI Run 2", "Duration (ms)", "Duration" }, steps[8]);
                Assert.Equal(new[] { "Initialization", "1000", "00:01.00" }, steps[9]);
                Assert.Equal(new[] { "System Checks", "2050", "00:02.05" }, steps[10]);
                // The count is 7 rows for run 1 (header plus six steps), 1 separator and 3 rows
                // for run 2, giving 11. The failing MSI of run 2 therefore adds no row.
                Assert.Equal(11, steps.Length);
            }
        }

        [Fact]
        public void MissingLogIsReportedNotThrown()
        {
            // With the copy gone, LogFileStream is given a missing file, and Dispose's deletes
            // tolerate its absence.
            File.Delete(m_log);
            LogData data = Analyse(false);
            // The IO failure surfaces as report text rather than an exception, and no runs are
            // counted.
            Assert.StartsWith("An IO exception has been thrown!", data.GetPerformanceResultsData());
            Assert.Equal(0, data.InvocationCount);
        }
    }
}
