using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPToolkit.HPProxy;

namespace Com.HP.EVRARIA.HPLJUTBES
{
    /// <summary>
    /// Collects a printer's usage data.
    /// </summary>
    public interface IDataCollector
    {
        bool CollectData(ClientDevice device, IBeldaFenService serviceInstance);
    }

    /// <summary>
    /// Reads the printer's usage page (appSetting UsageDataPath, an XML document) from its web
    /// server (appSetting PrinterWebPort) and stores it as &lt;port&gt;UD.xml in the driver's
    /// data folder, beside the port's scheduler file.
    /// </summary>
    public class DataCollector : IDataCollector
    {
        public DataCollector(ClientDevice device, IBeldaFenService serviceInstance)
        {
        }

        /// <summary>
        /// The file the usage data of a port is kept in.
        /// </summary>
        public static string UsageDataFile(string driverName, string portName)
        {
            string prodPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "HP" + Path.DirectorySeparatorChar + "HPLJUT");
            return Path.Combine(Path.Combine(prodPath, driverName), portName + "UD.xml");
        }

        public bool CollectData(ClientDevice device, IBeldaFenService serviceInstance)
        {
            try
            {
                HttpProxy proxy = new HttpProxy(device, int.Parse(ConfigurationManager.AppSettings["PrinterWebPort"]));
                HttpResponse response = proxy.Send(new HttpRequest(ConfigurationManager.AppSettings["UsageDataPath"]));
                if (response.ResponseCode != "200")
                {
                    Trace.WriteLine("DataCollector: the printer answered " + response.ResponseCode);
                    return false;
                }
                XmlDocument usage = new XmlDocument();
                usage.XmlResolver = null;
                usage.LoadXml(response.ResponseStringData);
                usage.Save(UsageDataFile(device.DriverName, device.PortName));
                Trace.WriteLine("DataCollector: usage data of " + device.PortName + " stored");
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine("DataCollector: cannot collect from " + device.PortName + ": " + e.Message);
                return false;
            }
        }
    }
}
