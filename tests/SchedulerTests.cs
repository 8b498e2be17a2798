/*
 * Exercises the usage-study scheduler against one printer from the shared device-service fixture.
 * It covers the port file in a per-driver folder under common application data, the upload and
 * survey schedule, syncing that file to the driver's other ports, and uninstall. Write and Load
 * round-trip SchedulerData through XmlSerializer, so a test can set flags and dates before Run.
 * AssertNextUploadIn reads the rescheduled date afterwards. Dispose deletes the driver folder and
 * the upload folder, so each test starts without a port file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Com.HP.EVRARIA.HPLJUTBES;
using Com.HP.EVRARIA.HPLJUTSCH;
using WebServices;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>
    /// The scheduler's runs for a printer of the device service stand-in, with the usage-study
    /// test server (the web services stand-in on the port the tests' app.config names).
    /// </summary>
    [Collection("DeviceService")]
    public class SchedulerTests : IDisposable
    {
        /// <summary>
        /// The port name is also the base name of the port file (".xml") and of the "SD.xml" and
        /// "UD.xml" files uploaded with it.
        /// </summary>
        private const string Port = "IP_127.0.0.21";
        private readonly string m_driverFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "HP", "HPLJUT", DeviceServiceFixture.DriverA);
        private readonly string m_portFile;
        /// <summary>
        /// This per-test folder is where the web services server stores what it receives, and
        /// Dispose removes it.
        /// </summary>
        private readonly string m_uploads = Path.Combine(Path.GetTempPath(), "usage-" + Guid.NewGuid().ToString("N"));
        private readonly DeviceEnumerator m_devices;

        /// <summary>
        /// The DeviceService collection shares the fixture with the other tests in that collection,
        /// and xUnit runs them one after another, so they never overlap on its printers.
        /// </summary>
        public SchedulerTests(DeviceServiceFixture fixture)
        {
            m_portFile = Path.Combine(m_driverFolder, Port + ".xml");
            m_devices = new DeviceEnumerator(Com.HP.App.HPToolkit.BeldaFenServiceWrapper.Instance());
            // Selecting the printer here gives every test the Device, service instance and
            // addresses that Run and SyncSchedulerData use.
            Assert.True(m_devices.GetDevice(DeviceServiceFixture.DriverA, Port));
        }

        public void Dispose()
        {
            if (Directory.Exists(m_driverFolder)) Directory.Delete(m_driverFolder, true);
            if (Directory.Exists(m_uploads)) Directory.Delete(m_uploads, true);
        }

        [Fact]
        public void DeviceEnumeratorPicksByPortOrTheOnlyPrinter()
        {
            Assert.Equal("127.0.0.21", m_devices.DeviceIP);
            Assert.True(m_devices.IsNetworked);
            // With no port given, a driver with two printers cannot be resolved and GetDevice
            // fails. Driver B has one printer, which is chosen and becomes the current device.
            Assert.False(m_devices.GetDevice(DeviceServiceFixture.DriverA, null));
            Assert.True(m_devices.GetDevice(DeviceServiceFixture.DriverB, null));
            Assert.Equal("USB001", m_devices.DevicePort);
            // The list order is not fixed, so it is sorted before comparing.
            Assert.Equal(new[] { "IP_127.0.0.21", "IP_127.0.0.22" }, m_devices.GetListOfDevices(DeviceServiceFixture.DriverA).ToArray().OrderBy(p => p));
        }

        [Fact]
        public void InstallerOptInAndFirstRunWriteThePortFile()
        {
            // The fourth argument sets OptedIn, the same way Write passes it.
            Assert.True(new ScheduleManager().InitScheduler(m_driverFolder, Port, true, true));
            Assert.True(Load().OptedIn);
            File.Delete(m_portFile);
            // With no port file present, Run writes a fresh one that is neither opted in nor
            // marked as having shown the survey.
            Run();
            SchedulerData first = Load();
            Assert.False(first.OptedIn);
            Assert.False(first.SurveyScreenDisplayed);
        }

        [Fact]
        public void DueUploadSendsTheDataAndMovesTheDate28Days()
        {
            // A due date one day in the past makes the upload due on this run.
            Write(optedIn: true, surveyShown: true, due: DateTime.UtcNow.AddDays(-1));
            File.WriteAllText(Path.Combine(m_driverFolder, Port + "SD.xml"), "<SegmentationData><LJUTCC>US</LJUTCC></SegmentationData>");
            WebServicesStandIn server = new WebServicesStandIn(18701, m_uploads);
            server.Start();
            try
            {
                Run();
            }
            finally
            {
                // Stopping in finally frees the listener even when Run throws, before the
                // assertions read the received files.
                server.Stop();
            }
            Assert.Contains("<SerialNumber>S21</SerialNumber>", File.ReadAllText(Path.Combine(server.UsageFolder, Port + "UD.xml")));
            Assert.True(File.Exists(Path.Combine(server.UsageFolder, Port + "SD.xml")));
            // The local usage file is removed once it has been sent.
            Assert.False(File.Exists(Path.Combine(m_driverFolder, Port + "UD.xml")));
            // Success moves the next upload 28 days ahead. The check allows ±0.01 day, about 14
            // minutes.
            AssertNextUploadIn(28);
        }

        [Fact]
        public void FailedUploadRetriesNextDay()
        {
            // No server is started, so the upload fails and the next attempt lands one day later.
            Write(optedIn: true, surveyShown: true, due: DateTime.UtcNow.AddDays(-1));
            Run();
            AssertNextUploadIn(1);
        }

        [Fact]
        public void LegacyFileWithoutSurveyFlagStillUploads()
        {
            Write(optedIn: true, surveyShown: false, due: DateTime.UtcNow.AddDays(-1));
            // Stripping the SSD element leaves the file without the survey flag, yet the run still
            // attempts the upload. With no server running it fails, so the date moves one day.
            File.WriteAllText(m_portFile, File.ReadAllText(m_portFile).Replace("<SSD>false</SSD>", ""));
            Run();
            AssertNextUploadIn(1);
        }

        [Fact]
        public void DueSurveyStartsTheSurveyWindowAndCollectsNothing()
        {
            // Opted in with no survey shown, the due run launches the survey program instead of
            // uploading.
            Write(optedIn: true, surveyShown: false, due: DateTime.UtcNow.AddDays(-1));
            string before = Load().OptInTransmissionDate;
            StringWriter trace = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(trace);
            // The launch is visible only in Trace output, so a listener captures it. Removing it
            // in finally keeps it out of later tests.
            Trace.Listeners.Add(listener);
            try
            {
                Run();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            Assert.Contains("RALNELIA.exe> with params </preoptinsurvey /prod \"" + DeviceServiceFixture.DriverA + "\" /prodfile \"" + m_portFile + "\" /port \"" + Port + "\">", trace.ToString());
            // The upload date is unchanged, so nothing was sent or rescheduled.
            Assert.Equal(before, Load().OptInTransmissionDate);
        }

        [Fact]
        public void SyncCopiesTheLatestPortFileAndSkipsAFolderWithoutOne()
        {
            Directory.CreateDirectory(m_driverFolder);
            // The folder has no port file yet, so sync copies nothing.
            HPLJUTHelper.SyncSchedulerData(DeviceServiceFixture.DriverA, m_devices);
            Assert.Empty(Directory.GetFiles(m_driverFolder));
            Assert.True(new ScheduleManager().InitScheduler(m_driverFolder, Port, true, true));
            HPLJUTHelper.SyncSchedulerData(DeviceServiceFixture.DriverA, m_devices);
            // Once InitScheduler has written the selected port's file, sync gives the driver's
            // other port a file with identical content.
            Assert.Equal(File.ReadAllText(m_portFile), File.ReadAllText(Path.Combine(m_driverFolder, "IP_127.0.0.22.xml")));
        }

        [Fact]
        public void UninstallDeletesTheDriverFolderAndNeedsTheProduct()
        {
            Assert.True(new ScheduleManager().InitScheduler(m_driverFolder, Port, true, false));
            // Without /prod the executable leaves the port file in place.
            Uninstall("");
            Assert.True(File.Exists(m_portFile));
            Uninstall(" /prod \"" + DeviceServiceFixture.DriverA + "\"");
            Assert.False(Directory.Exists(m_driverFolder));
        }

        private static void Uninstall(string product)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HPLJUTSCH.exe");
            // Runs the built scheduler executable under mono with /uninstalldel plus the optional
            // product argument. The test fails if it has not exited within 60 seconds.
            using (Process process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" /uninstalldel" + product) { UseShellExecute = false }))
            {
                Assert.True(process.WaitForExit(60000));
            }
        }

        private void Run()
        {
            // Runs against the device and service instance chosen in the constructor, with the
            // same flags in every test.
            new ScheduleManager().RunScheduler(m_devices.Device, m_devices.HPLJServiceInstance, true, false, false, m_devices);
        }

        private void Write(bool optedIn, bool surveyShown, DateTime due)
        {
            Assert.True(new ScheduleManager().InitScheduler(m_driverFolder, Port, true, optedIn));
            SchedulerData data = Load();
            data.SurveyScreenDisplayed = surveyShown;
            // Dates are written with the current culture's DateTime.ToString, which the
            // DateTime.Parse in AssertNextUploadIn reads back.
            data.SurveyScreenDisplayDate = due.ToString();
            data.OptInTransmissionDate = due.ToString();
            // Overwrites the port file that InitScheduler wrote with the edited data.
            using (StreamWriter file = new StreamWriter(m_portFile))
            {
                new XmlSerializer(typeof(SchedulerData)).Serialize(file, data);
            }
        }

        private SchedulerData Load()
        {
            using (StreamReader file = new StreamReader(m_portFile))
            {
                return (SchedulerData)new XmlSerializer(typeof(SchedulerData)).Deserialize(file);
            }
        }

        private void AssertNextUploadIn(int days)
        {
            // A date set 28 days ahead gives TotalDays just under 28.0, less the seconds elapsed
            // since Run.
            TimeSpan ahead = DateTime.Parse(Load().OptInTransmissionDate) - DateTime.UtcNow;
            Assert.InRange(ahead.TotalDays, days - 0.01, days + 0.01);
        }
    }
}
