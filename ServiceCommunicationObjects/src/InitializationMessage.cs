namespace ServiceCommunicationObjects
{
    #region Using Statements

    using System;
    using System.Collections;
    using HPServiceCommunicator;

    #endregion

    /// <summary>
    /// Class for the initialization message passed to the service.
    /// </summary>
    public class InitializationMessage : MarshalByRefObject
    {
        #region Events

        /// <summary>
        /// First register delegate.
        /// </summary>
        public delegate void OnFirstRegisterDelegate(string ClientGuid, string URL);

        /// <summary>
        /// Event fired on a registration request.
        /// </summary>
        public event OnFirstRegisterDelegate OnFirstRegisterEvent;

        /// <summary>
        /// Event fired on a unregistration request.
        /// </summary>
        public event OnFirstRegisterDelegate OnUnregisterEvent;

        /// <summary>
        /// Return device list delegate.
        /// </summary>
        public delegate void ReturnDeviceListDelegate(ref ArrayList ListOfDevices, ref bool ReturnValue);

        /// <summary>
        /// Event fired on a device list request.
        /// </summary>
        public event ReturnDeviceListDelegate ReturnDeviceListEvent;

        /// <summary>
        /// Device communication delegate.
        /// </summary>
        public delegate void DeviceCommunicationCallback(string DeviceGuid, DeviceRequest Request, ref DeviceResponse ReturnStuff, ref bool Success);

        /// <summary>
        /// Event fired on a device communication request.
        /// </summary>
        public event DeviceCommunicationCallback DeviceCommunicationCallbackEvent;

        /// <summary>
        /// HTTP get request delegate.
        /// </summary>
        public delegate void HttpGetRequestDelegate(string DeviceGuid, DeviceRequest Request, ref DeviceResponse Response, ref bool Success);

        /// <summary>
        /// Event fired on a http get request.
        /// </summary>
        public event HttpGetRequestDelegate HttpGetRequestEvent;

        /// <summary>
        /// HTTP multiple get requests delegate.
        /// </summary>
        public delegate void HttpMultipleGetRequestsDelegate(string DeviceGuid, ArrayList Requests, ref ArrayList responses, ref bool Success);

        /// <summary>
        /// Event fired on a multiple http get request.
        /// </summary>
        public event HttpMultipleGetRequestsDelegate HttpMultipleGetRequestsEvent;

        /// <summary>
        /// HTTP post request delegate.
        /// </summary>
        public delegate void HttpPostRequestDelegate(string DeviceGuid, DeviceRequest Request, ref DeviceResponse response, ref bool Success);

        /// <summary>
        /// Event fired on a http post request.
        /// </summary>
        public event HttpPostRequestDelegate HttpPostRequestEvent;

        /// <summary>
        /// HTTP put request delegate.
        /// </summary>
        public delegate void HttpPutRequestDelegate(string DeviceGuid, DeviceRequest Request, ref DeviceResponse response, ref bool Success);

        /// <summary>
        /// Event fired on a http put request.
        /// </summary>
        public event HttpPutRequestDelegate HttpPutRequestEvent;

        /// <summary>
        /// HTTP delete request delegate.
        /// </summary>
        public delegate void HttpDeleteRequestDelegate(string DeviceGuid, DeviceRequest Request, ref DeviceResponse response, ref bool Success);

        /// <summary>
        /// Event fired on a http delete request.
        /// </summary>
        public event HttpDeleteRequestDelegate HttpDeleteRequestEvent;

        /// <summary>
        /// Client Forced Enumeration Event
        /// </summary>
        public delegate void ClientForcedEnumeration();

        /// <summary>
        /// Event fired when the client requests a forced enumeration
        /// </summary>
        public event ClientForcedEnumeration ClientForcedEnumerationEvent;

        /// <summary>
        /// Register for events delegate.
        /// </summary>
        public delegate void ClientRegisterForEvents(string DeviceGUID, string ClientGUID,ServiceCommunicator.EventTypes[] types, ref bool Registered);

        /// <summary>
        /// Event fired on a telemetry subscription request.
        /// </summary>
        public event ClientRegisterForEvents ClientRegisterForEventsEvent;

        /// <summary>
        /// Update event subscription delegate.
        /// </summary>
        public delegate void ClientUpdateEventsForDevice(string DeviceGUID, string ClientGUID, ServiceCommunicator.EventTypes[] types, bool remove, ref bool Registered);

        /// <summary>
        /// Event fired on a telemetry subscription update request.
        /// </summary>
        public event ClientUpdateEventsForDevice ClientUpdateEventsForDeviceEvent;

        /// <summary>
        /// Unregister for events delegate.
        /// </summary>
        public delegate void ClientUnregisterForEvents(string DeviceGUID, string ClientGUID, ref bool Registered);

        /// <summary>
        /// Event fired on a telemtry unsubscription request.
        /// </summary>
        public event ClientUnregisterForEvents ClientUnregisterForEventsEvent;

        /// <summary>
        /// Register For Connection Change Events Delegate.
        /// </summary>
        public delegate void ClientRegisterForConnectionChangeEvents(string ClientGUID);

        /// <summary>
        /// Event fired when a client tries and register for connection change events
        /// </summary>
        public event ClientRegisterForConnectionChangeEvents ClientRegisterForConnectionChangeEventsEvent;
        
        /// <summary>
        /// Unregister For Connection Change Events Delegate.
        /// </summary>
        public delegate void ClientUnregisterForConnectionChangeEvents(string ClientGUID);

        /// <summary>
        /// Event fired when a client tries and unregister for connection change events
        /// </summary>
        public event ClientUnregisterForConnectionChangeEvents ClientUnregisterForConnectionChangeEventsEvent;

        #endregion
                
        /// <summary>
        /// Sends a registration request to the service.
        /// </summary>
        /// <param name="ClientGuid">GUID of the client.</param>
        /// <param name="Url">URL string</param>
        public void SendRegistrationRequest(string ClientGuid, string Url)
        {
            // Every Send/Execute method raises its event only when at least one handler is
            // attached. With no subscriber the call returns silently, so the caller cannot tell
            // that nothing handled the request. Once the null test passes, the length test is
            // always true, because a non-null multicast delegate holds at least one entry.
            if (OnFirstRegisterEvent != null && OnFirstRegisterEvent.GetInvocationList().Length > 0)
                OnFirstRegisterEvent(ClientGuid, Url);
        }

        /// <summary>
        /// Sends an unregister request to the service.
        /// </summary>
        /// <param name="ClientGuid">GUID of the client.</param>
        /// <param name="URL">URL string</param>
        public void SendUnregisterRequest(string ClientGuid, string URL)
        {
            // Unregistration is raised through a separate event that uses the same delegate type
            // as registration. Handlers attached to OnFirstRegisterEvent do not run for this call.
            if (OnUnregisterEvent != null && OnUnregisterEvent.GetInvocationList().Length > 0)
                OnUnregisterEvent(ClientGuid, URL);
        }
        
        /// <summary>
        /// Returns the current list of devices found on the network.
        /// </summary>
        /// <param name="ListOfDevices">ArrayList of devices</param>
        /// <param name="ReturnValue">Boolean indicating Success or Failure.</param>
        public void ReturnDeviceList(ref ArrayList ListOfDevices, ref bool ReturnValue)
        {
            // Both arguments are passed by ref so the handler's assignments reach the caller. Over
            // remoting, ref parameters are marshalled back to the client. If no handler is
            // attached, ListOfDevices and ReturnValue come back exactly as the caller passed them
            // in, so callers should preset ReturnValue to false.
            if (ReturnDeviceListEvent != null && ReturnDeviceListEvent.GetInvocationList().Length > 0)
                ReturnDeviceListEvent(ref ListOfDevices, ref ReturnValue);            
        }

        /// <summary>
        /// Executes an HTTP get request.
        /// </summary>
        /// <param name="DeviceGUID">Device GUID</param>
        /// <param name="Request">DeviceRequest containing request info.</param>
        /// <param name="ReturnStuff">DeviceResponse in a response</param>
        /// <param name="Success">Bool indicating success or failure.</param>
        public void HttpGetRequest(string DeviceGUID, DeviceRequest Request, ref DeviceResponse ReturnStuff, ref bool Success)
        {
            // ReturnStuff and Success are written only by the handler. When nothing is subscribed,
            // they keep the values the caller passed in, so a caller that preset Success to true
            // would see a false success.
            if (HttpGetRequestEvent != null && HttpGetRequestEvent.GetInvocationList().Length > 0)
                HttpGetRequestEvent(DeviceGUID, Request, ref ReturnStuff, ref Success);            
        }

        /// <summary>
        /// Executes multiple HTTP get requests.
        /// </summary>
        /// <param name="DeviceGUID">Device GUID</param>
        /// <param name="Requests">Array of DeviceRequests containing request info.</param>
        /// <param name="Responses">Array of DeviceResponses in a response</param>
        /// <param name="Success">Bool indicating success or failure.</param>
        public void HttpMultipleGetRequest(string DeviceGUID, ArrayList Requests, ref ArrayList Responses, ref bool Success)
        {
            // The same rule applies here. Responses and Success are returned unchanged when there
            // is no handler. The pairing between Requests and Responses is up to the handler,
            // because this method does not check their counts.
            if (HttpMultipleGetRequestsEvent != null && HttpMultipleGetRequestsEvent.GetInvocationList().Length > 0)
                HttpMultipleGetRequestsEvent(DeviceGUID, Requests, ref Responses, ref Success);
        }

        /// <summary>
        /// Executes an HTTP post request.
        /// </summary>
        /// <param name="DeviceGUID">Device GUID</param>
        /// <param name="Request">DeviceRequest containing request info.</param>
        /// <param name="ReturnStuff">DeviceResponse in a response</param>
        /// <param name="Success">Bool indicating success or failure.</param>
        public void HttpPostRequest(string DeviceGUID, DeviceRequest Request, ref DeviceResponse ReturnStuff, ref bool Success)
        {
            // As with GET, the response and the success flag come back unchanged if no handler is
            // attached.
            if (HttpPostRequestEvent != null && HttpPostRequestEvent.GetInvocationList().Length > 0)
                HttpPostRequestEvent(DeviceGUID, Request, ref ReturnStuff, ref Success);            
        }

        /// <summary>
        /// Executes an HTTP put request.
        /// </summary>
        /// <param name="DeviceGUID">Device GUID</param>
        /// <param name="Request">DeviceRequest containing request info.</param>
        /// <param name="ReturnStuff">DeviceResponse in a response</param>
        /// <param name="Success">Bool indicating success or failure.</param>
        public void HttpPutRequest(string DeviceGUID, DeviceRequest Request, ref DeviceResponse ReturnStuff, ref bool Success)
        {
            // As with GET, the response and the success flag come back unchanged if no handler is
            // attached.
            if (HttpPutRequestEvent != null && HttpPutRequestEvent.GetInvocationList().Length > 0)
                HttpPutRequestEvent(DeviceGUID, Request, ref ReturnStuff, ref Success);            
        }

        /// <summary>
        /// Executes an HTTP delete request.
        /// </summary>
        /// <param name="DeviceGUID">Device GUID</param>
        /// <param name="Request">DeviceRequest containing request info.</param>
        /// <param name="ReturnStuff">DeviceResponse in a response</param>
        /// <param name="Success">Bool indicating success or failure.</param>
        public void HttpDeleteRequest(string DeviceGUID, DeviceRequest Request, ref DeviceResponse ReturnStuff, ref bool Success)
        {
            // As with GET, the response and the success flag come back unchanged if no handler is
            // attached.
            if (HttpDeleteRequestEvent != null && HttpDeleteRequestEvent.GetInvocationList().Length > 0)
                HttpDeleteRequestEvent(DeviceGUID, Request, ref ReturnStuff, ref Success);            
        }

        /// <summary>
        /// Forces the discovery service to re-enumerate all devices on the network.
        /// </summary>
        public void ForceDeviceEnumeration()
        {
            // The method is fire-and-forget: it returns nothing, so the caller gets no sign of
            // whether enumeration started or finished.
            if (ClientForcedEnumerationEvent != null && ClientForcedEnumerationEvent.GetInvocationList().Length > 0)
                ClientForcedEnumerationEvent();            
        }


        /// <summary>
        /// Registers for telemetry updates from a given device.
        /// </summary>
        /// <param name="DeviceGUID">Device GUID.</param>
        /// <param name="ClientGUID">ClientGUID to record.</param>
        /// <returns>Boolean indicating whether the registration succeeded.</returns>
        public bool RegisterForEvents(string DeviceGUID, string ClientGUID, ServiceCommunicator.EventTypes[] types)
        {
            // Registered starts false, so the method returns false when no handler is attached or
            // when no handler sets it. The result of a registration therefore depends entirely on
            // the service's handler.
            bool Registered = false;
            // With several handlers on a multicast delegate, each receives the same ref variable
            // in turn. The value returned is whatever the last handler left in it.
            if (ClientRegisterForEventsEvent != null && ClientRegisterForEventsEvent.GetInvocationList().Length > 0)
                ClientRegisterForEventsEvent(DeviceGUID, ClientGUID, types, ref Registered);
            // The flag is returned exactly as the handler left it, with no further interpretation.
            return Registered;
        }

        /// <summary>
        /// Updates an existing telemetry subscription for a device and returns the flag the handler
        /// sets. Like the other requests, this is a no-op that returns false when no handler is
        /// attached.
        /// </summary>
        public bool UpdateEventSubscription(string DeviceGUID, string ClientGUID, ServiceCommunicator.EventTypes[] types, bool remove)
        {
            // Registered starts false, so the method returns false when no handler is attached.
            // The remove argument is passed through untouched, and its meaning is decided by the
            // handler.
            bool Registered = false;
            if (ClientUpdateEventsForDeviceEvent != null && ClientUpdateEventsForDeviceEvent.GetInvocationList().Length > 0)
                ClientUpdateEventsForDeviceEvent(DeviceGUID, ClientGUID, types, remove, ref Registered);
            // The flag is returned exactly as the handler left it, with no further interpretation.
            return Registered;
        }


        /// <summary>
        /// Unregisters from telemetry updates from a given device.
        /// </summary>
        /// <param name="DeviceGUID">Device GUID.</param>
        /// <param name="ClientGUID">ClientGUID to remove.</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool UnregisterForEvents(string DeviceGUID, string ClientGUID)
        {
            // The method returns false when no handler runs. The variable keeps the name
            // Registered, so what true means for an unregister is decided by the handler.
            bool Registered = false;
            if (ClientUnregisterForEventsEvent != null && ClientUnregisterForEventsEvent.GetInvocationList().Length > 0)
                ClientUnregisterForEventsEvent(DeviceGUID, ClientGUID, ref Registered);
            // The flag is returned exactly as the handler left it, with no further interpretation.
            return Registered;
        }

        /// <summary>
        /// Registers a given client for connection change events
        /// </summary>
        /// <param name="ClientGUID">GUID of the client.</param>
        public void RegisterForConnectionChangeEvents(string ClientGUID)
        {
            // This is a one-way request with no result, so a registration that the handler ignores
            // or rejects cannot be detected here.
            if (ClientRegisterForConnectionChangeEventsEvent != null && ClientRegisterForConnectionChangeEventsEvent.GetInvocationList().Length > 0)
                ClientRegisterForConnectionChangeEventsEvent(ClientGUID);
        }

        /// <summary>
        /// Unregisters a given client for connection change events
        /// </summary>
        /// <param name="ClientGUID">GUID of the client.</param>
        public void UnregisterForConnectionChangeEvents(string ClientGUID)
        {
            // This is a one-way request with no result. Unregistering a client that was never
            // registered is passed to the handler like any other call.
            if (ClientUnregisterForConnectionChangeEventsEvent != null && ClientUnregisterForConnectionChangeEventsEvent.GetInvocationList().Length > 0)
                ClientUnregisterForConnectionChangeEventsEvent(ClientGUID);
        }

        /// <summary>
        /// Prevents this from expiring over remoting.
        /// </summary>
        /// <returns>Null, causing it to persist.</returns>
        public override object InitializeLifetimeService()
        {
            // Returning null gives this object an infinite remoting lease, so it stays alive for
            // as long as the host process runs. With the default lease it would be collected after
            // a period without calls, and later client calls through an existing proxy would fail.
            return null;
        }
    }
}
