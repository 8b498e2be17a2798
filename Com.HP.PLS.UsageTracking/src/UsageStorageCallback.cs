/*
 * Implements the MarsCore IUsageStorageCallback for one tracked device. CollectTrackedSet first
 * checks that the device is connected. It also checks that the instance ID ends with the device's
 * current serial number. Only then does it ask the TrackerProxy to write the tracked set into the
 * given UsageStorage. ReSetWorkingSet is called afterwards whether or not data was collected.
 * IsDeviceConnected reports an offline device by throwing an exception built from the offline
 * HRESULT. The three counter getters throw NotImplementedException.
 */
using System;
using System.Runtime.InteropServices;

using Interop.MarsCore;
using Com.HP.App.HPTools.HPDebug;

using Com.HP.App.HPToolkit.HPXML;

namespace Com.HP.PLS.UsageTracking
{
    public class UsageStorageCallback : IUsageStorageCallback
    {
        TrackerProxy _devTracker;
        UsageTrackingManager _utMgr;

      
        public double GetCounterDouble(int lID)
        {
            throw new NotImplementedException("We are not implementing HUT");
        }

        public int GetCounterInteger(int lID)
        {
            throw new NotImplementedException("We are not implementing HUT");
        }
        public string GetCounterString(int lID)
        {
            throw new NotImplementedException("We are not implementing HUT");
        }

        public void CollectTrackedSet(string bstrInstanceID, HPCUE_TrackedSetEnum eTrackedSetID, UsageStorage pIUsageStorage)
        {
            DebugOutput.WriteLine("CollectTrackedSet request for {0} - {1} ({2})", 3, bstrInstanceID, eTrackedSetID, (int)eTrackedSetID);

            if (_devTracker.ClientDevice.IsConnected)
            {
                try
                {
                    string sn = _devTracker.ClientDevice.SerialNumber;

                    // Example: an ID ending in "ABC123" with a device reporting "ABC123" is
                    // collected, while any other serial number is logged and skipped. A null
                    // serial number makes EndsWith throw ArgumentNullException, which the catch
                    // logs.
                    if (bstrInstanceID.EndsWith(sn))
                    {
                        _devTracker.RetrieveData(eTrackedSetID, pIUsageStorage);
                    }
                    else
                    {
                        DebugOutput.WriteLine("Serial number {0} does not match registered device, data not collected", 3, sn);
                    }
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("Exception caught in CollectTrackedSet - {0}", 1, ex.Message);
                }

                
            }
            UsageTrackingManager.ReSetWorkingSet();
        }

        public void IsDeviceConnected()
        {
            if (!_devTracker.ClientDevice.IsConnected)
            {
                DebugOutput.WriteLine("Device not connected - throw exception.", 1);

                // ThrowExceptionForHR turns the failure HRESULT into a managed exception, and
                // through COM interop the caller receives that HRESULT.
                Marshal.ThrowExceptionForHR(MarsConstants.E_MARS_CALLBACK_FAILURE_DEVICE_OFFLINE);
            }
        }

        public UsageStorageCallback(TrackerProxy parent, UsageTrackingManager utMgr)
        {
            _devTracker  = parent;
            _utMgr = utMgr;
        }



    }
}
