using System;
using System.IO;

namespace LogAnalyzer
{
    /// <summary>
    /// LogAnalyzer.exe [/details] log [log ...]: prints each installer log's system information
    /// and, per run, how long each install step took; /details adds the detailed steps and writes
    /// them to log.xlsx beside the log.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool details = Array.IndexOf(args, "/details") >= 0;
            int logs = 0;
            foreach (string log in args)
            {
                if (log == "/details")
                {
                    continue;
                }
                logs++;
                LogData data = new LogData(new LogFileStream(log));
                data.SpreadSheetFileName = Path.ChangeExtension(log, ".xlsx");
                Console.WriteLine("==== " + log);
                data.PrintSystemInformation();
                data.ScanData(details);
                Console.Write(data.GetPerformanceResultsData());
            }
            if (logs == 0)
            {
                Console.Error.WriteLine("usage: LogAnalyzer.exe [/details] <log> [<log> ...]");
                return 1;
            }
            return 0;
        }
    }
}
