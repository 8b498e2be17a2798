// STAND-IN for the device service and its printers (see DeviceServiceStandIn.cs).
//   mono DeviceService.exe [printers file]
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace DeviceService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string printers = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printers.xml");
            DeviceServiceStandIn service = new DeviceServiceStandIn(printers);
            service.Publish(ConfigurationManager.AppSettings["BeldaFenServicePortName"], ConfigurationManager.AppSettings["BeldaFenServiceObjectUri"]);
            service.StartPrinters(int.Parse(ConfigurationManager.AppSettings["PrinterWebPort"]), int.Parse(ConfigurationManager.AppSettings["PrinterRawPort"]));
            Console.WriteLine("Device service stand-in: {0} printers from {1}", service.Printers.Length, printers);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
