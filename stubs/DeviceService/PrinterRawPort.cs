// STAND-IN for a networked printer's raw port (see DeviceServiceStandIn.cs).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;

namespace DeviceService
{
    /// <summary>
    /// Accepts connections on the printer's address and raw port; the bytes of each connection
    /// that sends any are kept as the folder's &lt;serial number&gt;.bin.
    /// </summary>
    public class PrinterRawPort
    {
        private readonly XElement m_printer;
        private readonly string m_folder;
        private readonly TcpListener m_listener;

        public PrinterRawPort(XElement printer, int port, string folder)
        {
            m_printer = printer;
            m_folder = folder;
            m_listener = new TcpListener(IPAddress.Parse((string)printer.Attribute("Address")), port);
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                using (MemoryStream received = new MemoryStream())
                {
                    try
                    {
                        client.GetStream().CopyTo(received);
                    }
                    catch (IOException)
                    {
                    }
                    if (received.Length > 0)
                    {
                        Directory.CreateDirectory(m_folder);
                        File.WriteAllBytes(Path.Combine(m_folder, (string)m_printer.Attribute("SerialNumber") + ".bin"), received.ToArray());
                        Console.WriteLine("{0} raw port: {1} bytes", (string)m_printer.Attribute("Name"), received.Length);
                    }
                }
            }
        }
    }
}
