/*
 * Holds one printer's identity, connection state, driver and port names and network addresses as
 * public fields. Being Serializable, it is copied by value when passed across a remoting boundary,
 * and the sequential layout keeps the field order for marshaling.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceProcess;


namespace ServiceCommunicationObjects
{
   [Serializable]
   [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class PRINTER_INFORMATION_TRANSPORT_STRUCT
    {
        public string GUID;
        public bool LedmPrinter;
        public bool Connected;
        public bool IsNetworked;
        public string szPrinterName;
        public string szDriverName;
        public string szPortName;
        public string szHostName;
        public UInt32 dwPortNum;
        public UInt32 Attributes;
        public string MacAddress;
        /// <summary>
        /// These array fields may hold several entries per printer, and nothing here guarantees
        /// they are non-null.
        /// </summary>
        public string[] IPv6Addresses;
        public string[] IPv4Addresses;
        public string[] AddressListFromEnumeration;
        public string ModelName;
        public string SerialNumber;
        public string Version;
        public string[] FriendlyNames;
        public string[] WSDInfo;
        public string Address;
    }
}
