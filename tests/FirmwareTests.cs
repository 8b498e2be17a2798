using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FirmwareUpdate;
using IXVEVO.WebServices.FWUpdater.FirmwareDownload;
using IXVEVO.WebServices.FWUpdater.FirmwareUpdate;
using WebServices;
using Xunit;

namespace FrontEnd.Tests
{
    internal class RecordingLogger : IXVEVO.WebServices.Common.Logging.ILogger
    {
        public readonly List<string> Lines = new List<string>();
        public void Log(string message) { lock (Lines) Lines.Add(message); }
        public void LogEx(Exception ex, string message) { lock (Lines) Lines.Add("EX " + message); }
        public void LogErr(string message) { lock (Lines) Lines.Add("ERR " + message); }
    }

    public class FirmwareListTests
    {
        [Fact]
        public void GlfSectionsBecomeImagesAndValuesKeepTheirEquals()
        {
            GLFFirmwareImageInfoBuilder builder = new GLFFirmwareImageInfoBuilder();
            List<FirmwareImageInfo> images = builder.CreateList(
                "; library\n[Model A]\nPath=http://fw.example/a.bdl?model=A&v=2\nName=a.bdl\nVersion=2.0\nSize=1024\nDate=20261201\n" +
                "\n[Model B]\n; no size\nPath=b.bdl\nName=b.bdl\nVersion=1.0\nDate=20260101\n");
            Assert.Equal(new[] { "Model A", "Model B" }, images.Select(i => i.Model));
            Assert.Equal("http://fw.example/a.bdl?model=A&v=2", images[0].Path);
            Assert.Equal(new DateTime(2026, 12, 1), images[0].Date);
            Assert.True(builder.HasAllRequiredFields(images[0]));
            Assert.False(builder.HasAllRequiredFields(images[1]));
        }

        [Fact]
        public void XmlImagesAreReadAndABrokenListIsLoggedEmpty()
        {
            RecordingLogger logger = new RecordingLogger();
            XMLFirmwareImageInfoBuilder builder = new XMLFirmwareImageInfoBuilder(logger);
            List<FirmwareImageInfo> images = builder.CreateList(
                "<Images><FirmwareImage Model='Model A'><Path>a.bdl</Path><Name>a.bdl</Name><Version>2.0</Version>" +
                "<Size>1024</Size><Date>20261201</Date><ProgrammingTime>30</ProgrammingTime></FirmwareImage>" +
                "<FirmwareImage Model='Model B'><Path>b.bdl</Path><Date>01.12.2026</Date></FirmwareImage></Images>");
            Assert.Equal(new[] { "Model A", "Model B" }, images.Select(i => i.Model));
            Assert.Equal(DateTime.MinValue, images[1].Date);
            FirmwareImageInfo image = images[0];
            Assert.Equal(new DateTime(2026, 12, 1), image.Date);
            Assert.Equal(1024, image.Size);
            Assert.Equal(30, image.ProgrammingTime);
            Assert.Empty(builder.CreateList("<Images><FirmwareImage"));
            Assert.StartsWith("EX Error parsing XML file", logger.Lines.Single());
        }
    }

    public class FirmwareDownloadTests : IDisposable
    {
        private readonly string m_data = Path.Combine(Path.GetTempPath(), "firmware-" + Guid.NewGuid().ToString("N"));
        private readonly WebServicesStandIn m_server;

        public FirmwareDownloadTests()
        {
            Directory.CreateDirectory(Path.Combine(m_data, "firmware"));
            File.WriteAllText(Path.Combine(m_data, "firmware", "list.glf"), "[Model A]\nPath=a.bdl\n");
            File.WriteAllBytes(Path.Combine(m_data, "firmware", "a.bdl"), Enumerable.Range(0, 50000).Select(i => (byte)i).ToArray());
            m_server = new WebServicesStandIn(InstallReportUploaderTests.FreePort(), m_data);
            m_server.Start();
        }

        public void Dispose()
        {
            m_server.Stop();
            Directory.Delete(m_data, true);
        }

        [Fact]
        public void ListAndImageDownloadAndAMissingImageFails()
        {
            FirmwareFileDownloader downloader = new FirmwareFileDownloader(new RecordingLogger());
            Assert.Equal("[Model A]\nPath=a.bdl\n", downloader.DownloadStringSynch(new Uri(m_server.BaseUrl + "firmware/list.glf")));

            TaskCompletionSource<byte[]> complete = new TaskCompletionSource<byte[]>();
            TaskCompletionSource<int> allReceived = new TaskCompletionSource<int>();
            downloader.DownloadProgressChange += (s, e) => { if (e.Value2 == 100) allReceived.TrySetResult(e.Value); };
            downloader.DownloadComplete += (s, e) => complete.TrySetResult(e.Value);
            downloader.StartFileDownloadAsych(new Uri(m_server.BaseUrl + "firmware/a.bdl"));
            Assert.True(complete.Task.Wait(20000));
            Assert.Equal(50000, complete.Task.Result.Length);
            Assert.True(allReceived.Task.Wait(20000));
            Assert.Equal(50000, allReceived.Task.Result);

            string failure = null;
            downloader.DownloadFailure += (s, e) => failure = e.Value;
            downloader.StartFileDownloadAsych(new Uri(m_server.BaseUrl + "firmware/missing.bdl"));
            Assert.Equal("File does not exist.", failure);
        }
    }

    public class FirmwareUpdaterTests
    {
        private const string PrinterAddress = "127.0.0.31";

        [Fact]
        public void ImageReachesThePrinterWhichAnswersAgain()
        {
            TcpListener printer = new TcpListener(IPAddress.Parse(PrinterAddress), RawPrinter.RawPort);
            printer.Start();
            MemoryStream received = new MemoryStream();
            Task receiving = Task.Run(() =>
            {
                using (TcpClient client = printer.AcceptTcpClient())
                {
                    client.GetStream().CopyTo(received);
                }
            });
            try
            {
                List<string> events = Update(Encoding.ASCII.GetBytes("@PJL firmware image"));
                Assert.True(receiving.Wait(10000));
                Assert.Equal("@PJL firmware image", Encoding.ASCII.GetString(received.ToArray()));
                Assert.Equal(new[] { "DeviceReconnectStart", "Progress 100", "UpdateComplete" }, events.Where(e => !e.StartsWith("Progress") || e == "Progress 100"));
            }
            finally
            {
                printer.Stop();
            }
        }

        [Fact]
        public void PrinterThatCannotBeReachedFailsTheUpdate()
        {
            List<string> events = Update(new byte[] { 1, 2, 3 });
            Assert.Equal("UpdateFailure", events.Last().Split(':')[0]);
            Assert.DoesNotContain("DeviceReconnectStart", events);
        }

        [Fact]
        public void CancelWaitsForTheRunningUpdateAloneAndRaisesOnlyUpdateCanceled()
        {
            FirmwareUpdater updater = new FirmwareUpdater(new RecordingLogger()) { TimeReconnectRetryIntervalSec = 10, TimePostReconnectGraceSec = 5 };
            Assert.True(Task.Run(() => updater.Cancel()).Wait(5000));
            TcpListener printer = new TcpListener(IPAddress.Parse(PrinterAddress), RawPrinter.RawPort);
            printer.Start();
            try
            {
                Assert.Equal("UpdateComplete", Update(new byte[] { 1 }, updater).Last());
                Assert.True(Task.Run(() => updater.Cancel()).Wait(5000));
                List<string> outcome = new List<string>();
                ManualResetEvent reconnecting = new ManualResetEvent(false);
                updater.DeviceReconnectStart += (s, e) => reconnecting.Set();
                updater.UpdateFailure += (s, e) => outcome.Add("UpdateFailure");
                updater.UpdateCanceled += (s, e) => { Thread.Sleep(500); outcome.Add("UpdateCanceled"); };
                updater.StartUpdate(new MemoryStream(new byte[] { 2 }), new RawPrinter(PrinterAddress), 3);
                Thread.Sleep(1000);
                printer.Stop();
                Assert.True(reconnecting.WaitOne(10000));
                Thread.Sleep(500);
                updater.Cancel();
                Assert.Equal(new[] { "UpdateCanceled" }, outcome);
            }
            finally
            {
                printer.Stop();
            }
        }

        private static List<string> Update(byte[] image, FirmwareUpdater updater = null)
        {
            List<string> events = new List<string>();
            ManualResetEvent done = new ManualResetEvent(false);
            updater = updater ?? new FirmwareUpdater(new RecordingLogger()) { TimeReconnectRetryIntervalSec = 1, TimePostReconnectGraceSec = 5 };
            updater.UpdateProgressChange += (s, e) => { lock (events) events.Add("Progress " + e.Value); };
            updater.DeviceReconnectStart += (s, e) => { lock (events) events.Add("DeviceReconnectStart"); };
            updater.UpdateComplete += (s, e) => { lock (events) events.Add("UpdateComplete"); done.Set(); };
            updater.UpdateFailure += (s, e) => { lock (events) events.Add("UpdateFailure: " + e.Value); done.Set(); };
            updater.StartUpdate(new MemoryStream(image), new RawPrinter(PrinterAddress), 1);
            Assert.True(done.WaitOne(30000));
            lock (events) return new List<string>(events);
        }
    }
}
