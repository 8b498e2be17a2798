// STAND-IN for the device service (a Windows service) and the printers it finds, which this
// machine does not have. It publishes the service's InitializationMessage over .NET Remoting on
// an IPC channel and answers ReturnDeviceList from a data file of printers. Each networked
// printer that is on serves its web pages on its own loopback address (PrinterWeb) and takes
// raw data, such as a firmware image, on its raw port (PrinterRawPort).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Xml.Linq;
using ServiceCommunicationObjects;

namespace DeviceService
{
    /// <summary>
    /// The published service object and its printers.
    /// </summary>
    public class DeviceServiceStandIn
    {
        private readonly string m_printersFile;
        private readonly InitializationMessage m_message = new InitializationMessage();
        private readonly List<PrinterWeb> m_webs = new List<PrinterWeb>();
        private readonly List<PrinterRawPort> m_raws = new List<PrinterRawPort>();

        public DeviceServiceStandIn(string printersFile)
        {
            m_printersFile = printersFile;
            m_message.ReturnDeviceListEvent += OnReturnDeviceList;
        }

        /// <summary>
        /// Publishes the service object on the IPC channel portName under objectUri.
        /// </summary>
        public void Publish(string portName, string objectUri)
        {
            ChannelServices.RegisterChannel(new IpcServerChannel("device service", portName), false);
            RemotingServices.Marshal(m_message, objectUri);
        }

        /// <summary>
        /// Starts the web server of each networked printer that is on, on its address and
        /// webPort, serving the pages folder the data file names, and its raw port, which keeps
        /// what is sent to it in received/&lt;serial number&gt;.bin beside the data file.
        /// </summary>
        public void StartPrinters(int webPort, int rawPort)
        {
            XElement data = XElement.Load(m_printersFile);
            string pages = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(m_printersFile)), (string)data.Attribute("Pages"));
            foreach (XElement printer in Printers.Where(p => (bool)p.Attribute("Networked") && IsOn(p)))
            {
                PrinterWeb web = new PrinterWeb(printer, webPort, pages, (string)data.Attribute("ProtectedPage"));
                web.Start();
                m_webs.Add(web);
                PrinterRawPort raw = new PrinterRawPort(printer, rawPort, Path.Combine(Path.GetDirectoryName(Path.GetFullPath(m_printersFile)), "received"));
                raw.Start();
                m_raws.Add(raw);
            }
        }

        /// <summary>
        /// Stops the printers' web servers.
        /// </summary>
        public void StopPrinters()
        {
            m_webs.ForEach(web => web.Stop());
            m_webs.Clear();
            m_raws.ForEach(raw => raw.Stop());
            m_raws.Clear();
        }

        private static bool IsOn(XElement printer)
        {
            return (bool?)printer.Attribute("On") ?? true;
        }

        /// <summary>
        /// Stops answering: clients' calls fail as they do when the service is not running.
        /// </summary>
        public void Disconnect()
        {
            RemotingServices.Disconnect(m_message);
        }

        /// <summary>
        /// Answers again under objectUri after Disconnect.
        /// </summary>
        public void Reconnect(string objectUri)
        {
            RemotingServices.Marshal(m_message, objectUri);
        }

        /// <summary>
        /// The printers of the data file, read anew on each request.
        /// </summary>
        public XElement[] Printers
        {
            get { return XElement.Load(m_printersFile).Elements("Printer").ToArray(); }
        }

        private void OnReturnDeviceList(ref ArrayList ListOfDevices, ref bool ReturnValue)
        {
            ListOfDevices = new ArrayList();
            foreach (XElement printer in Printers)
            {
                string address = (string)printer.Attribute("Address") ?? string.Empty;
                ListOfDevices.Add(new PRINTER_INFORMATION_TRANSPORT_STRUCT
                {
                    GUID = (string)printer.Attribute("SerialNumber"),
                    Connected = IsOn(printer),
                    IsNetworked = (bool)printer.Attribute("Networked"),
                    szPrinterName = (string)printer.Attribute("Name"),
                    szDriverName = (string)printer.Attribute("Driver"),
                    szPortName = (string)printer.Attribute("Port"),
                    ModelName = (string)printer.Attribute("Model"),
                    SerialNumber = (string)printer.Attribute("SerialNumber"),
                    FriendlyNames = new[] { (string)printer.Attribute("Name") },
                    IPv4Addresses = address.Length > 0 ? new[] { address } : new string[0],
                    Address = address
                });
            }
            ReturnValue = true;
        }
    }
}
