using System;
using System.Configuration;
using System.IO;
using DeviceService;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>
    /// The device service stand-in, published in this process on the IPC channel the tests'
    /// app.config names, with two printers of one driver and one of another.
    /// </summary>
    public class DeviceServiceFixture : IDisposable
    {
        public const string DriverA = "IXVEVO Alpha";
        public const string DriverB = "IXVEVO Beta";

        public DeviceServiceFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "devices-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            string printers = Path.Combine(Folder, "printers.xml");
            File.WriteAllText(printers,
                "<Printers Pages='" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages") + "' ProtectedPage='security.htm'>" +
                "<Printer Name='Alpha Office' Driver='" + DriverA + "' Port='IP_127.0.0.21' Model='Alpha' SerialNumber='S21' Networked='true' Address='127.0.0.21' User='admin' Password='pw21' />" +
                "<Printer Name='Alpha Lab' Driver='" + DriverA + "' Port='IP_127.0.0.22' Model='Alpha' SerialNumber='S22' Networked='true' Address='127.0.0.22' User='admin' Password='pw22' />" +
                "<Printer Name='Beta Desk' Driver='" + DriverB + "' Port='USB001' Model='Beta' SerialNumber='S31' Networked='false' Address='' />" +
                "</Printers>");
            Service = new DeviceServiceStandIn(printers);
            Service.Publish(ConfigurationManager.AppSettings["BeldaFenServicePortName"], ObjectUri);
            Service.StartPrinters(WebPort, RawPort);
        }

        public string Folder { get; private set; }

        public DeviceServiceStandIn Service { get; private set; }

        public static int WebPort
        {
            get { return int.Parse(ConfigurationManager.AppSettings["PrinterWebPort"]); }
        }

        public static int RawPort
        {
            get { return int.Parse(ConfigurationManager.AppSettings["PrinterRawPort"]); }
        }

        public string ObjectUri
        {
            get { return ConfigurationManager.AppSettings["BeldaFenServiceObjectUri"]; }
        }

        public void Dispose()
        {
            Service.StopPrinters();
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("DeviceService")]
    public class DeviceServiceCollection : ICollectionFixture<DeviceServiceFixture>
    {
    }
}
