/*
 * Connects one client device to the usage store through the wrapper. The constructor works out the
 * device's data folder, and InitialSetup first tries to attach to an existing instance. If that
 * fails it registers the device and then adds the boot and device-information tracked sets. Later,
 * RetrieveData calls fill the store by building a fresh DeviceTracker each time. InstanceID is
 * built from a fixed prefix, the model name and the serial number, and is used in every call to
 * the wrapper.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools.HPDebug;


namespace Com.HP.PLS.UsageTracking
{
	/// <summary>
	/// Tracking proxy.  We'll want one per device.  
	/// </summary>
	public class TrackerProxy 
	{
		private readonly string _dataPath;
		private UsageStorageCallback _callback;
		private IClientDeviceWrapper _clientDevice;
		private IMarsWrapper _marsWrapper;
		private string _instanceId;

		public TrackerProxy(IClientDeviceWrapper deviceWrapper, IMarsWrapper marsWrapper, UsageTrackingManager utMgr)
		{
			_clientDevice = deviceWrapper;
			_marsWrapper = marsWrapper;

			// The callback holds this proxy and the manager.
			_callback = new UsageStorageCallback(this, utMgr);

			// Something like c:\ProgramData\HP\HP UT LEDM\MODEL_NAME\
			// Create common path for DEP-1 tracking data store
			_dataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			_dataPath = Path.Combine(_dataPath, "HP");
			_dataPath = Path.Combine(_dataPath, "HP UT LEDM");
			// The folder is only a path here; it is never created.
			_dataPath = Path.Combine(_dataPath, _clientDevice.ModelName);
			// Do NOT create directory or our access synch will break
		}

		public void InitialSetup()
		{
			if (null == _marsWrapper)
			{
				throw new HPUsageTrackingException("Mars variable is null");
			}

			if (!SetInstance())
			{
				DebugOutput.WriteLine("SetInstance returned false. Register device.", 3);
				// Tracked sets are added only after a successful registration, never when
				// SetInstance attaches to an instance that already exists.
				if (RegisterInstance())
				{
					AddTrackedSets();
				}
				else
				{
					DebugOutput.WriteLine("RegisterInstance failed.", 3);
				}
			}
			else
			{
				DebugOutput.WriteLine("SetInstance returned true.", 3);
			}
		}
		

		private bool RegisterInstance()
		{
			bool success = false;

			if (null == _clientDevice)
			{
				throw new HPUsageTrackingException("ClientDevice is null");
			}
			if (null == _callback)
			{
				throw new HPUsageTrackingException("UsageStorageCallback is null");
			}
			DebugOutput.WriteLine("Trying to register with COM object", 3);
			if (null == _dataPath)
			{
				throw new HPUsageTrackingException("Why is _dataPath null?");
			}
			try
			{
				string divisionCode = (string)_clientDevice["usageTrackingDivisionCode"];
				object marsCodeObj = _clientDevice["usageTrackingMarsVersion"];
				// Used when the device definition has no usageTrackingMarsVersion.
				int marsCode = MarsConstants.DATA_DICTIONARY_VER_28;

				if (divisionCode == null)
				{
                    // Used when the device definition gives no division code.
                    divisionCode = "PL8A";
				}

				//Check for MarsCode defined in device definition.
				//if its not defined, then this code will default to the same usage of marsCode as in the previous versions.
				if (marsCodeObj != null)
				{
					// An unboxing cast, so the stored value must be a boxed int; anything else is
					// caught below and registration returns false.
					marsCode = (int)marsCodeObj;
					DebugOutput.WriteLine("Retrieved marsVersion is not null - marsVersion = {0}", 3, marsCode);
				}
				else
				{
					DebugOutput.WriteLine("Retrieved marsVersion is null so using default value - default marsVersion = {0}", 3, marsCode);
				}

				DebugOutput.WriteLine("marsVersion = {0}, serial Number = {1}, Printer Name = {2}", 3, marsCode, _clientDevice.SerialNumber, _clientDevice.FriendlyName);
				
				string deviceFamily = (string)_clientDevice["deviceFamily"];
				string connectivity;
				if (_clientDevice.IsNetworked)
				{
                    connectivity = "Network";
				}
				else
				{
					connectivity = "USB 2.0";
				}
				
				_marsWrapper.RegisterInstance(divisionCode, InstanceID, 
											  marsCode, _clientDevice.FriendlyName, deviceFamily, _clientDevice.ModelName, _clientDevice.ModelName, 
											  _clientDevice.SerialNumber, _dataPath, connectivity, _clientDevice.FirmwareVersion, _callback);

				DebugOutput.WriteLine("Successfully registered with COM object", 3);
				success = true;
			}
			catch (System.Runtime.InteropServices.COMException cex)
			{
				DebugOutput.WriteLine("COM Exception caught trying to contact COM object in RegisterInstance: {0}", 3, cex.Message);
			}
			catch (Exception ex)
			{
				// Registration failures are logged, not thrown, so InitialSetup only logs that
				// registration failed and skips the tracked sets.
				DebugOutput.WriteLine("Exception caught trying to contact COM object in RegisterInstance: {0}", 3, ex.Message);
			}
			
			return success;
		}


		private bool AddTrackedSets()
		{
			bool success = false;

			try
			{
				_marsWrapper.AddTrackedSet(InstanceID, Com.HP.PLS.UsageTracking.marsDataStore.BOOT_TS, 
											 Interop.MarsCore.SnapshotHistoryEnum.HPCUE_RESET);
				_marsWrapper.AddTrackedSet(InstanceID, Com.HP.PLS.UsageTracking.marsDataStore.DEVICE_INFORMATION_TS, 
											 Interop.MarsCore.SnapshotHistoryEnum.HPCUE_RESET);
				
				success = true;
			}
			catch (System.Runtime.InteropServices.COMException cex)
			{
				// Unlike registration, failures here are rethrown wrapped, so they propagate out
				// of InitialSetup.
				throw new HPUsageTrackingException(cex, "COM Exception caught trying to contact COM object in AddTrackedSets.");
			}
			catch (Exception ex)
			{
				throw new HPUsageTrackingException(ex, "Exception caught trying to contact COM object in AddTrackedSets.");
			}
			return success;
		}

		
		private bool SetInstance()
		{
			bool success = false;
			try
			{
				DebugOutput.WriteLine("Attempting to SetInstance for {0}.", 3, InstanceID);
				_marsWrapper.SetInstance(InstanceID, _dataPath, _callback);
				DebugOutput.WriteLine("SetInstance succeeded.", 3);
				success = true;
			}
			catch (Exception ex)
			{
				// A failed attach is the normal signal to register, so the exception is logged and
				// turned into false.
				DebugOutput.WriteLine("SetInstance failed, device probably not registered: {0}", 3, ex.Message);
			}
			return success;
		}
		
		/// <summary>
		/// Locks on this proxy instance, so concurrent calls for the same device run one at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void RetrieveData(Interop.MarsCore.HPCUE_TrackedSetEnum eid, Interop.MarsCore.IUsageStorage usageStorage)
		{
			// Built on every call, so the items file is read again for each request.
			DeviceTracker dTracker = new DeviceTracker(_clientDevice);
			dTracker.InitialSetup();
			dTracker.RetrieveData(eid, usageStorage);
			dTracker = null;
		}
		

		public IClientDeviceWrapper ClientDevice
		{
			get { return _clientDevice;}
		}
		
		
		public string InstanceID
		{
			get
			{
				// Built once and cached. For model "M" and serial "S" it is the fixed prefix
				// followed by "M#S".
				if (_instanceId == null || _instanceId.Length < 1)
				{
					_instanceId = "#Velvito-Calmelix#";
					_instanceId += _clientDevice.ModelName + "#";
					_instanceId += _clientDevice.SerialNumber;
				}
                
				return _instanceId;
			}
		}
	}
}
