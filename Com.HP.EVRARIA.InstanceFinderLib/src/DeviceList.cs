/*
 * Picks one device out of an HPToolkit client device enumeration, either by driver name plus port
 * or by friendly name with an optional driver-name fallback, and turns a device table into display
 * rows. Each constructor fills _subsetDevList, reads the device table through GetDeviceList and
 * stores a single unambiguous match in _selectedDevice, which otherwise stays null. When the
 * caller passes in an enumeration object, _usingMock is set and GetDeviceList returns the filtered
 * subset; otherwise CreateEcd builds a real enumeration and GetDeviceList returns that object's
 * whole table. CreateDisplayList does not depend on the constructors and can be given either
 * table.
 */
namespace Com.HP.EVRARIA.InstanceFinderLib
{
    using System;
    using System.Collections;
    using Com.HP.App.HPToolkit;
    using Com.HP.App.HPToolkit.HPDevice;
    using Com.HP.App.HPTools.HPDebug;
    using System.Collections.Generic;

    /// <summary>
    /// The DeviceList class wraps an HPToolkit EnumerateClientDeviceList class
    /// in order to find a device with given
    /// driver name and port number, and optionally a friendly name, or to retrieve the 
    /// whole list of HPToolkit.HPDevice.ClientDevice objects and pass them to a List - CreateDisplayList
    /// which the calling program can use in a regular Form.
    /// Provides the following example methods :
    /// DeviceList(Drivername, Portname, Mockup) Constructor
    /// DeviceList(Friendlyname, UseFallback, Drivername, Mockup) Constructor 
    /// GetDeviceList() : method to get full or subset of EnumerateClientDeviceList'sHashTable<PortName,ClientDevicesObject>
    /// CListRow: sublist item with Friendlyname, Modelname pair
    /// CreateDisplayList() : create List of CListRow for display e.g. in a DataGrid
    /// </summary>
    public class DeviceList
    {
        private string _driverName;
        private string _portName;
        private string _friendlyName;

        /// <summary>
        /// The device chosen by a constructor; null unless exactly one candidate or a port key was
        /// resolved, and it can be replaced through SelectedDevice.
        /// </summary>
        private ClientDevice _selectedDevice;
        /// <summary>
        /// Service instance copied from a real enumeration in CreateEcd; in mock mode it is set
        /// only through HPLJServiceInstance.
        /// </summary>
        private IBeldaFenService _hsc;

        /// <summary>
        /// The EnumerateClientDeviceList object - from HPToolkit
        /// </summary>
        private IEnumerateClientDeviceList _ecd;

        /// <summary>
        /// The subset and full device lists
        /// </summary>
        private Hashtable _subsetDevList;
        /// <summary>
        /// Filled only by the friendly-name constructor in mock mode, when no exact name match
        /// exists and useFallback is true; it then holds a copy of the whole mock table for the
        /// driver-name fallback.
        /// </summary>
        private Hashtable _fullDevList;

        /// <summary>
        /// True when the caller supplied the enumeration; it makes GetDeviceList return
        /// _subsetDevList and lets HPLJServiceInstance accept assignments.
        /// </summary>
        private bool _usingMock;

        /// <summary>
        /// Reused by every CreateDisplayList call, so a list returned earlier is cleared and
        /// refilled by the next call.
        /// </summary>
        private List<CListRow> _subsetSelectionList;

        public DeviceList(string driverName, string portname, IEnumerateClientDeviceList ecd)
        {
            // In a new object this field is always null at this point, so a fresh table is always
            // created here.
            if (_subsetDevList == null)
            {
                _subsetDevList = new Hashtable();
            }
            else
            {
                _subsetDevList.Clear();
            }
            if (driverName != null && driverName.Length > 0)
            {
                _driverName = driverName;
                _portName = portname;
                if (ecd == null)
                {
                    // _usingMock must be false before CreateEcd runs, so that CreateEcd copies the
                    // real service instance into _hsc; CreateEcd is virtual, so an override runs
                    // here before a derived class's own constructor body.
                    _usingMock = false;
                    _ecd = CreateEcd(driverName, portname);
                }
                if (ecd != null)
                {
                    _usingMock = true;
                    _ecd = ecd;
                    if (ecd.DeviceList != null)
                    {
                        IDictionaryEnumerator e = ecd.DeviceList.GetEnumerator();
                        while (e.MoveNext())
                        {
                            ClientDevice client = (ClientDevice)e.Value;
                            // Exact, case-sensitive comparison; devices with another driver are
                            // left out of the subset that GetDeviceList returns in mock mode.
                            if (client.DriverName == driverName)
                            {
                                _subsetDevList.Add(e.Key, client);
                            }
                        }
                    }
                }

                if (_ecd != null) //If blech
                {
                    //we have everything we need
                    //get Device List
                    Hashtable DeviceList = GetDeviceList();

                    if (portname != null && portname.Length > 0)
                    {
                        // A port name takes priority over the single-entry rule: the table is
                        // keyed by port, and a port with no entry leaves _selectedDevice null
                        // because the Hashtable indexer returns null for a missing key.
                        _selectedDevice = (ClientDevice)DeviceList[portname];
                    }
                    else if (DeviceList.Count == 1)
                    {
                        // Without a port, a device is chosen only if the table holds exactly one
                        // entry; with two or more, nothing is selected.
                        IDictionaryEnumerator e = DeviceList.GetEnumerator();
                        e.MoveNext();
                        _selectedDevice = (ClientDevice)e.Value;
                    }
                }
            }
            else
            {
                // With a null or empty driver name _ecd stays null, so GetDeviceList returns null
                // and nothing is selected.
                DebugOutput.WriteLine("driverName has to be specified", DebugOutput.TRACEERROR);
            }
        }

        /// <summary>
        /// Example with ecd null: devices named "Office" and "office" both match "OFFICE" in the
        /// case-insensitive pass, which gives two subset entries and no selection; the driver
        /// fallback is not tried, because it runs only on zero matches.
        /// </summary>
        public DeviceList(string friendlyName, bool useFallback, string drivername, IEnumerateClientDeviceList ecd)
        {
            if (_subsetDevList == null)
            {
                _subsetDevList = new Hashtable();
            }
            else
            {
                _subsetDevList.Clear();
            }

            if (friendlyName != null && friendlyName.Length > 0)
            {
                _friendlyName = friendlyName;
                if (ecd == null)
                {
                    _usingMock = false;
                    _ecd = CreateEcd();
                }
                // Records whether _fullDevList was built, so the fallback later searches the full
                // mock table instead of the empty subset.
                bool bFullListEnumerated = false;
                if (ecd != null)
                {
                    _usingMock = true;
                    _ecd = ecd;
                    if (ecd.DeviceList != null)
                    {
                        IDictionaryEnumerator e = ecd.DeviceList.GetEnumerator();
                        while (e.MoveNext())
                        {
                            ClientDevice client = (ClientDevice)e.Value;
                            // Mock mode first takes exact, case-sensitive name matches.
                            if (client.FriendlyName == friendlyName)
                            {
                                _subsetDevList.Add(e.Key, client);
                            }
                        }
                        // With no exact match and fallback allowed, the whole mock table is
                        // copied, because in mock mode GetDeviceList exposes only the empty
                        // subset.
                        if (_subsetDevList.Count <= 0)
                        {
                            if (useFallback)
                            {
                                _fullDevList = new Hashtable();
                                bFullListEnumerated = true;
                                IDictionaryEnumerator fullEnumerator = ecd.DeviceList.GetEnumerator();
                                while (fullEnumerator.MoveNext())
                                {
                                    ClientDevice client = (ClientDevice)fullEnumerator.Value;
                                    _fullDevList.Add(fullEnumerator.Key, client);
                                }
                            }
                        }
                    }
                }
                if (_ecd != null) //If blech
                {
                    //we have everything we need
                    //enumerate devices in list until friendlyname is found...
                    Hashtable DeviceList = GetDeviceList();
                    // Case-insensitive pass over the table from GetDeviceList: the real
                    // enumeration's full table, or in mock mode the subset itself.
                    String sfriendlyname = friendlyName.ToLower();
                    IDictionaryEnumerator deviceEnumerator = DeviceList.GetEnumerator();
                    while (deviceEnumerator.MoveNext())
                    {
                        ClientDevice client = (ClientDevice)deviceEnumerator.Value;
                        string sname = client.FriendlyName;
                        sname = sname.ToLower();
                        // Skips keys already in the subset; in mock mode the loop walks
                        // _subsetDevList itself, where every key is already present, so nothing is
                        // added.
                        if ((sname == sfriendlyname) && (!_subsetDevList.Contains(deviceEnumerator.Key)))
                        {
                            _subsetDevList.Add(deviceEnumerator.Key, client);
                        }
                    }

                    if (_subsetDevList != null)
                    { 
                        // Exactly one name match becomes the selection; two or more leave
                        // _selectedDevice null.
                        if (_subsetDevList.Count == 1)
                        {
                            DebugOutput.WriteLine("device with friendlyName found", DebugOutput.TRACEMETHOD);
                            IDictionaryEnumerator nameMatch = _subsetDevList.GetEnumerator();
                            nameMatch.MoveNext();
                            _selectedDevice = (ClientDevice)nameMatch.Value;
                        }
                        if (_subsetDevList.Count <= 0)
                        {
                            DebugOutput.WriteLine("no device with friendlyName found", DebugOutput.TRACEMETHOD);
                            if (useFallback)//then
                            {
                                DebugOutput.WriteLine("try fallback case driver <{0}>", DebugOutput.TRACEMETHOD, drivername);
                                //enumerate devices in list until only one with requested driver is found...
                                Hashtable tempDevList = new Hashtable();
                                // The fallback normally searches the same table as the name pass;
                                // in mock mode with _fullDevList built it uses that full copy
                                // instead.
                                IDictionaryEnumerator fallbackEnumerator = DeviceList.GetEnumerator();
                                if (_usingMock)
                                {
                                    if (bFullListEnumerated == true)
                                    {
                                        fallbackEnumerator = _fullDevList.GetEnumerator();
                                    }
                                }
                                while (fallbackEnumerator.MoveNext())
                                {
                                    ClientDevice client = (ClientDevice)fallbackEnumerator.Value;
                                    // Exact, case-sensitive driver comparison; a null drivername
                                    // matches only devices whose DriverName is null.
                                    if (client.DriverName == drivername)
                                    {
                                        tempDevList.Add(fallbackEnumerator.Key, client);
                                    }
                                }
                                // Only a single driver match is selected; zero or several leave
                                // _selectedDevice null, and the count is only logged.
                                if (tempDevList.Count == 1)
                                {
                                    IDictionaryEnumerator driverMatch = tempDevList.GetEnumerator();
                                    driverMatch.MoveNext();
                                    _selectedDevice = (ClientDevice)driverMatch.Value;
                                    DebugOutput.WriteLine("fallback case found exactly 1 device installed though current fn is <{0}>", DebugOutput.TRACEMETHOD, _selectedDevice.FriendlyName);
                                }
                                else
                                {
                                    DebugOutput.WriteLine("fallback case found {0} devices installed so display error", DebugOutput.TRACEERROR, tempDevList.Count);
                                }
                            }
                            else//otherwise the requested friendly name was not found
                            {
                                DebugOutput.WriteLine("no fallback case driver is not specified", DebugOutput.TRACEERROR);
                            }
                        }
                    }
                }
            }//if
            else
            {
                // With no friendly name _ecd stays null, so GetDeviceList returns null and nothing
                // is selected.
                DebugOutput.WriteLine("friendlyName has to be specified", DebugOutput.TRACEERROR);
            }
        }

        // Destructor
        ~DeviceList()
        {
            disposeEcd();
        }

        /// <summary>
        /// DeviceList - get handle to the HashTable List (subset or full)
        /// </summary>
        public Hashtable GetDeviceList()
        {
            // Returns null until an enumeration exists; in mock mode it returns the filtered
            // subset, otherwise the enumeration's own DeviceList, unfiltered.
            if (_ecd != null)
            {
                if (_usingMock)
                    return _subsetDevList;
                else
                    return _ecd.DeviceList;
            }
            return null;
        }

        /// <summary>
        /// A Public Accessor Property to get the selected device
        /// </summary>
        public ClientDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { _selectedDevice = value; }
        }
        public IBeldaFenService HPLJServiceInstance
        {
            get { return _hsc; }
            // Assignments are ignored unless the caller supplied the enumeration; with a real one,
            // _hsc comes from CreateEcd.
            set { if (_usingMock) _hsc = value; }
        }
        #region "create"
        /// <summary>
        /// Instantiate an EnumerateClientDeviceList object 
        /// and pull out the HPLJServiceInstance
        /// </summary>
        protected virtual IEnumerateClientDeviceList CreateEcd(string driverName, string portname)
        {
            try
            {
                // Only the driver name reaches the toolkit; portname is not used here, because the
                // constructor selects by port afterwards.
                EnumerateClientDeviceList ecdl = new EnumerateClientDeviceList(driverName);
                // Also stores into _ecd directly; the constructor then assigns the returned value
                // to _ecd again.
                _ecd = ecdl;
                if (!_usingMock)
                {
                    _hsc = ecdl.HPLJServiceInstance;
                }
                return _ecd;
            }
            catch (System.Exception ex)
            {
                // Failures are logged and not rethrown; the null result becomes _ecd, so the
                // constructor skips selection and GetDeviceList returns null.
                DebugOutput.WriteLine("CreateEcd(drive,port) : System Exception caught {0}", DebugOutput.TRACEMETHOD, ex.Message);
            }
            return null;
        }
        protected virtual IEnumerateClientDeviceList CreateEcd()
        {
            try
            {
                // An empty driver name is passed, so the friendly-name constructor filters the
                // returned table itself.
                EnumerateClientDeviceList ecdl = new EnumerateClientDeviceList(string.Empty);
                _ecd = ecdl;
                if (!_usingMock)
                {
                    _hsc = ecdl.HPLJServiceInstance;
                }
                return _ecd;
            }
            catch (System.Exception ex)
            {
                DebugOutput.WriteLine("CreateEcd(friendlyname) : System Exception caught {0}", DebugOutput.TRACEMETHOD, ex.Message);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Cleanup the ECD object
        /// </summary>
        private void disposeEcd()
        {
        }

        /// <summary>
        /// Generate a List of friendlynames and their associated Modelnames
        /// from a Hashtable of devices
        /// </summary>
        public List<CListRow> CreateDisplayList(Hashtable ht)
        {
            // A null table leaves the previous list unchanged and returns it, or returns null if
            // no list was ever built.
            if (ht != null)
            {
                if (_subsetSelectionList == null)
                    _subsetSelectionList = new List<CListRow>();
                else
                    _subsetSelectionList.Clear();

                // Rows follow Hashtable enumeration order, which is neither insertion order nor
                // port order.
                IDictionaryEnumerator ie = ht.GetEnumerator();
                while (ie.MoveNext())
                {
                    ClientDevice cd = (ClientDevice)ie.Value;
                    // The model column shows each device's own model name.
                    CListRow clist = new CListRow(cd.FriendlyName, cd.ModelName, cd.IsNetworked);
                    DebugOutput.WriteLine("CreateDisplayList: Added item {0}", DebugOutput.TRACEMETHOD, clist.ToString());
                    _subsetSelectionList.Add(clist);
                }
            }
            return _subsetSelectionList;
        }
    }
}
