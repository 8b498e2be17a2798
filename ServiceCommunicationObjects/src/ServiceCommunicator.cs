namespace HPServiceCommunicator
{
    #region Using Statements

    using System;

    #endregion

    /// <summary>
    /// Names shared by the device service and its clients.
    /// </summary>
    [Serializable]
    public class ServiceCommunicator
    {
        /// <summary>
        /// Connection state of a device, as reported to subscribed clients.
        /// </summary>
        [Serializable]
        public enum ConnectionState
        {
        }

        /// <summary>
        /// Kinds of device events a client can subscribe to.
        /// </summary>
        [Serializable]
        public enum EventTypes
        {
        }
    }

    /// <summary>
    /// A packet of device events sent to subscribed clients.
    /// </summary>
    [Serializable]
    public class EventingPacket
    {
        /// <summary>
        /// The part of a packet that belongs to one device.
        /// </summary>
        [Serializable]
        public class SubPacket
        {
        }
    }

    /// <summary>
    /// A request a client sends to a device through the service.
    /// </summary>
    [Serializable]
    public class DeviceRequest
    {
    }

    /// <summary>
    /// The device's answer to a DeviceRequest.
    /// </summary>
    [Serializable]
    public class DeviceResponse
    {
    }
}
