using System;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPTools.HPDebug;
using System.Collections.Generic;
using Com.HP.App.HPToolkit.HPDevice;
using System.Diagnostics;

namespace Com.HP.PLS.UsageTracking
{
    public class UsageTrackingManager
	{
		// MARS wrapper
		// Should not be instantiated until Platform calls "Initialize" method but definately before "Run"!!!
		private IMarsWrapper _marsWrapper;

		// list of tracking proxies
		private List<TrackerProxy> _trackerProxies;

		// Set the IMarsWrapper instance that should be used to interact with the MARS
		public void InitializeTrackers(IMarsWrapper marsWrapper)
		{
			_marsWrapper = marsWrapper;

			// Enumerate devices and create a list of proxies (one for each device)
			_trackerProxies = CreateTrackerProxies(EnumerateDevices());
			foreach (TrackerProxy proxy in _trackerProxies)
			{
				// Each proxy either reattaches to an existing instance or registers a new one; an
				// exception from one proxy stops setup of the rest.
				proxy.InitialSetup();
			}
		}


		// Enumerate Devices in the system
		private List<IClientDeviceWrapper> EnumerateDevices()
		{
			// Always returns a list, never null; devices found before an exception are still
			// returned.
			List<IClientDeviceWrapper> devices = new List<IClientDeviceWrapper>();

			try
			{
				UsageTrackingEnumerateClientDeviceList dList = new UsageTrackingEnumerateClientDeviceList();
				// The subclass ignores the service close event, so shutdown stays with the calling
				// thread.
				dList.InitializeModule(null);
				if(dList.DeviceList != null)
				{
					foreach (ClientDevice dev in dList.DeviceList.Values)
					{
						devices.Add(new ClientDeviceWrapper(dev));
					}
				}
			}
			catch (Exception ex)
			{
				DebugOutput.WriteLine("Exception while enumerating devices: {0}", 1, ex.Message);
			}

			return devices;
		}


		// Create TrackerProxy list for all devices in system
		private List<TrackerProxy> CreateTrackerProxies(List<IClientDeviceWrapper> devices)
		{
			List<TrackerProxy> proxies = new List<TrackerProxy>();

			DebugOutput.WriteLine("Found {0} devices.", 3, devices.Count);
			foreach (IClientDeviceWrapper dev in devices)
			{
				proxies.Add(new TrackerProxy(dev, _marsWrapper, this));
			}

			DebugOutput.WriteLine("Added {0} tracker proxies.", 3, proxies.Count);
			return proxies;
		}


		// List of tracking proxies
		public List<TrackerProxy> TrackerProxies
		{
			get { return _trackerProxies; }
		}
		

		// Attempt to mitigate the crashes on Win2k due to frequent paging
		public static void ReSetWorkingSet()
		{
			// These are byte counts cast to IntPtr; max is set before min so that min never
			// exceeds max during the change.
			int MAX_WORKING_SET = 400000;
			int MIN_WORKING_SET = 100000;
			Process currentProcess = Process.GetCurrentProcess();

			try
			{
				currentProcess.MaxWorkingSet = (IntPtr)MAX_WORKING_SET;
				currentProcess.MinWorkingSet = (IntPtr)MIN_WORKING_SET;
			}
			catch (Exception ex)
			{
				// Setting the working set needs rights a limited account may lack, so failure is
				// only logged.
				DebugOutput.WriteLine("Exception - {0} - WorkingSet values cannot be changed in Limited Access account", 1, ex.Message);
			}
        }
	}
}
