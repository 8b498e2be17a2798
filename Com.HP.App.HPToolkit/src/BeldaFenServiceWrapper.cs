using System;
using System.Collections;
using System.Configuration;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using ServiceCommunicationObjects;

namespace Com.HP.App.HPToolkit
{
    /// <summary>
    /// Connects to the device service, which publishes an InitializationMessage over .NET Remoting
    /// on an IPC channel. The channel's port name and the object's URI are the calling program's
    /// appSettings BeldaFenServicePortName and BeldaFenServiceObjectUri. Nothing is sent until the
    /// first call, so a service that is not running shows as a RemotingException there.
    /// </summary>
    public class BeldaFenServiceWrapper : IBeldaFenService
    {
        private static readonly object s_lock = new object();
        private static BeldaFenServiceWrapper s_instance;

        private readonly InitializationMessage m_service;

        private BeldaFenServiceWrapper(InitializationMessage service)
        {
            m_service = service;
        }

        /// <summary>
        /// The one connection of this process to the device service.
        /// </summary>
        public static IBeldaFenService Instance()
        {
            lock (s_lock)
            {
                if (s_instance == null)
                {
                    string portName = ConfigurationManager.AppSettings["BeldaFenServicePortName"];
                    string objectUri = ConfigurationManager.AppSettings["BeldaFenServiceObjectUri"];
                    if (ChannelServices.GetChannel("ipc client") == null)
                    {
                        ChannelServices.RegisterChannel(new IpcClientChannel(), false);
                    }
                    InitializationMessage service = (InitializationMessage)Activator.GetObject(
                        typeof(InitializationMessage), "ipc://" + portName + "/" + objectUri);
                    s_instance = new BeldaFenServiceWrapper(service);
                }
                return s_instance;
            }
        }

        public void ReturnDeviceList(ref ArrayList ListOfDevices, ref bool ReturnValue)
        {
            m_service.ReturnDeviceList(ref ListOfDevices, ref ReturnValue);
        }
    }
}
