/*
 * Relays notifications to client code. A caller holding this object calls one of its notify
 * methods, and each method raises the matching event to the handlers the client has subscribed.
 * Because the class derives from MarshalByRefObject, callers in another app domain or process
 * reach it through a proxy. Every notify method checks the event for null and a non-empty
 * invocation list before raising it, so a call with no subscribers does nothing. Each instance
 * carries its own GUID string, made once in the constructor, and overrides its lease so the remote
 * reference does not expire.
 */
using System;

namespace ServiceCommunicationObjects
{
    public class ClientCallBackClass : MarshalByRefObject
    {
        // delegates
        public delegate void OnServiceCallBackDelegate();
        public delegate void OnServiceTerminationDelegate();
        public delegate void OnServiceAddEnumeration();
        public delegate void OnServiceRemoveEnumeration(string[] removed);
        public delegate void OnConnectionChangeKick(string DeviceGuid, HPServiceCommunicator.ServiceCommunicator.ConnectionState connectionState);
        public delegate void OnEventKick(HPServiceCommunicator.EventingPacket.SubPacket DevicePacket);

        /// <summary>
        /// Set once per instance in the constructor and exposed read-only through GetGuid, so the
        /// empty initial value is always replaced.
        /// </summary>
        string _guid = "";

        public ClientCallBackClass()
        {
            _guid = System.Guid.NewGuid().ToString();
        }

        public event OnServiceCallBackDelegate OnServiceCallBackEvent = null;

        public event OnServiceTerminationDelegate OnServiceTerminationCallBackEvent = null;
        
        public event OnServiceAddEnumeration OnServiceAddEnumerationCallBackEvent = null;

        public event OnServiceRemoveEnumeration OnServiceRemoveEnumerationCallBackEvent = null;

        public event OnEventKick OnEventKickEvent = null;

        public event OnConnectionChangeKick OnConnectionChangeKickEvent = null;

        public void ConfirmWithClient()
        {
            // Handlers run synchronously in subscription order; if one throws, the rest are
            // skipped and the exception goes back to whoever called ConfirmWithClient.
            if ( OnServiceCallBackEvent != null && OnServiceCallBackEvent.GetInvocationList().Length > 0 )
            {
                OnServiceCallBackEvent();
            }

        }
        public void NotifyClientServiceExiting()
        {
            if (OnServiceTerminationCallBackEvent != null && OnServiceTerminationCallBackEvent.GetInvocationList().Length > 0)
            {
                OnServiceTerminationCallBackEvent();
            }
        }

        public void NotifyClientEnumerationAdd()
        {
            if (OnServiceAddEnumerationCallBackEvent != null && OnServiceAddEnumerationCallBackEvent.GetInvocationList().Length > 0)
            {
                OnServiceAddEnumerationCallBackEvent();
            }
        }
        /// <summary>
        /// The removed array is handed to handlers as given; null or empty arrays are not filtered
        /// here.
        /// </summary>
        public void NotifyClientEnumerationRemove( string[] removed )
        {
            if (OnServiceRemoveEnumerationCallBackEvent != null && OnServiceRemoveEnumerationCallBackEvent.GetInvocationList().Length > 0)
            {
                OnServiceRemoveEnumerationCallBackEvent( removed );
            }
        }

        public void ConnectionChangeEventKick( string DeviceGuid, HPServiceCommunicator.ServiceCommunicator.ConnectionState connectionState)
        {
            // kick the subscription event
            if (OnConnectionChangeKickEvent != null && OnConnectionChangeKickEvent.GetInvocationList().Length > 0)
            {
                OnConnectionChangeKickEvent(DeviceGuid, connectionState );
            }
        }
        public void EventKick( HPServiceCommunicator.EventingPacket.SubPacket DevicePacket )
        {
            // kick the subscription event
            if (OnEventKickEvent != null && OnEventKickEvent.GetInvocationList().Length > 0)
            {
                OnEventKickEvent(DevicePacket);
            }
        }
        public string GetGuid
        {
            get { return _guid; }
        }

        /// <summary>
        /// Without this override the default lease would end the remote reference after idle time,
        /// and later calls through the proxy would fail.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // Returning null designates an infinite non-expiring lease.
            return null;
        }


    }
}
