// Example caller of the firmware updater library (IXVEVO.WebServices.FWUpdater): downloads a firmware list, picks the
// image of a model, downloads it and sends it to a printer, printing every event.
//   FirmwareUpdate.exe <firmware list URL> <model> <printer address> [expected update seconds]
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Com.HP.App.Device;
using Com.HP.App.HPToolkit.HPStreams;
using IXVEVO.WebServices.Common.Logging;
using IXVEVO.WebServices.FWUpdater.FirmwareDownload;
using IXVEVO.WebServices.FWUpdater.FirmwareUpdate;

namespace FirmwareUpdate
{
    /// <summary>
    /// The library's log, on the console.
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        /// <summary>
        /// Every library log line, errors included, goes to standard output with a two-space
        /// indent, so it stands apart from the event lines Main prints.
        /// </summary>
        public void Log(string message) { Console.WriteLine("  log: " + message); }
        public void LogEx(Exception ex, string message) { Console.WriteLine("  log: " + message + " " + ex.Message); }
        public void LogErr(string message) { Console.WriteLine("  log error: " + message); }
    }

    /// <summary>
    /// A networked printer reached over TCP: raw data goes to the given port; it is Ready while
    /// its raw port accepts a connection.
    /// </summary>
    public class RawPrinter : IHPDevice
    {
        /// <summary>
        /// Only the Ready probe uses this port; SendRawDataToDevice writes to whatever port the
        /// caller passes.
        /// </summary>
        public const int RawPort = 9100;
        private readonly string m_address;

        public RawPrinter(string address)
        {
            m_address = address;
        }

        public void SendRawDataToDevice(byte[] data, int port)
        {
            // Each call opens its own connection, writes the whole buffer and closes the
            // connection when the using block ends.
            using (TcpStream stream = new TcpStream(m_address, port, -1))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        public DeviceState DeviceState
        {
            get
            {
                // Opening the connection is the whole check: nothing is written, and the stream is
                // disposed as soon as Ready is returned.
                using (new TcpStream(m_address, RawPort, 5000))
                {
                    return DeviceState.Ready;
                }
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // Missing arguments exit with 2, which keeps them apart from the 1 returned when a
            // download or update fails.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: FirmwareUpdate.exe <firmware list URL> <model> <printer address> [expected update seconds]");
                return 2;
            }
            Uri listUri = new Uri(args[0]);
            ILogger logger = new ConsoleLogger();
            FirmwareFileDownloader downloader = new FirmwareFileDownloader(logger);

            string list = downloader.DownloadStringSynch(listUri);
            if (list == null)
            {
                Console.WriteLine("Firmware list not downloaded");
                return 1;
            }
            // A list whose first non-blank character is '<' goes to the XML builder and anything
            // else goes to the GLF one; for example, "  <images>" is read as XML.
            IFirmwareImageInfoBuilder builder = list.TrimStart().StartsWith("<")
                ? (IFirmwareImageInfoBuilder)new XMLFirmwareImageInfoBuilder(logger)
                : new GLFFirmwareImageInfoBuilder();
            FirmwareImageInfo image = null;
            // Every entry is printed, but model names are compared exactly and a later complete
            // match replaces an earlier one, so the last complete image for the model is the one
            // used.
            foreach (FirmwareImageInfo info in builder.CreateList(list))
            {
                Console.WriteLine("Image: {0} {1} {2} ({3} bytes, {4:yyyy-MM-dd}) complete: {5}",
                    info.Model, info.Name, info.Version, info.Size, info.Date, builder.HasAllRequiredFields(info));
                if (info.Model == args[1] && builder.HasAllRequiredFields(info))
                {
                    image = info;
                }
            }
            if (image == null)
            {
                Console.WriteLine("No complete image for model " + args[1]);
                return 1;
            }

            byte[] firmware = null;
            // The handlers are attached before the download starts. Failure and completion both
            // release the wait, but only completion sets firmware, so a null afterwards means the
            // download failed.
            ManualResetEvent downloaded = new ManualResetEvent(false);
            downloader.DownloadProgressChange += (s, e) => Console.WriteLine("DownloadProgressChange {0}% of {1} bytes", e.Value2, e.Value);
            downloader.DownloadFailure += (s, e) => { Console.WriteLine("DownloadFailure: " + e.Value); downloaded.Set(); };
            downloader.DownloadComplete += (s, e) => { Console.WriteLine("DownloadComplete: {0} bytes", e.Value.Length); firmware = e.Value; downloaded.Set(); };
            // The image path is resolved against the list's URL: a relative path is taken from the
            // list's folder, and an absolute URL is used as it stands.
            downloader.StartFileDownloadAsych(new Uri(listUri, image.Path));
            downloaded.WaitOne();
            if (firmware == null)
            {
                return 1;
            }

            bool updated = false;
            ManualResetEvent done = new ManualResetEvent(false);
            FirmwareUpdater updater = new FirmwareUpdater(logger) { TimeReconnectRetryIntervalSec = 1, TimePostReconnectGraceSec = 10 };
            updater.UpdateProgressChange += (s, e) => Console.WriteLine("UpdateProgressChange {0}%", e.Value);
            updater.DeviceReconnectStart += (s, e) => Console.WriteLine("DeviceReconnectStart");
            updater.UpdateComplete += (s, e) => { Console.WriteLine("UpdateComplete"); updated = true; done.Set(); };
            updater.UpdateFailure += (s, e) => { Console.WriteLine("UpdateFailure: " + e.Value); done.Set(); };
            updater.UpdateCanceled += (s, e) => { Console.WriteLine("UpdateCanceled"); done.Set(); };
            // A fourth argument overrides the image's ProgrammingTime; int.Parse throws on text
            // that is not a whole number.
            int updateSeconds = args.Length > 3 ? int.Parse(args[3]) : image.ProgrammingTime;
            updater.StartUpdate(new MemoryStream(firmware), new RawPrinter(args[2]), updateSeconds);
            // Completion, failure and cancel all release this wait, but only completion sets
            // updated, so only a finished update exits with 0.
            done.WaitOne();
            return updated ? 0 : 1;
        }
    }
}
