using System;
using System.IO;
using Com.HP.App.Device;

namespace IXVEVO.WebServices.FWUpdater.FirmwareUpdate
{
    /// <summary>
    /// Sends a (.bdl) firmware update file to a device. Provides events to inform caller/owner of progress, etc.
    /// </summary>
    public interface IFirmwareUpdater
    {
        /// <summary>
        /// Fires as the update progesses (0-100).
        /// </summary>
        event EventHandler<Common.Tools.EventArgs<int, int>>  UpdateProgressChange;
        
        /// <summary>
        /// Fires if the firmware was sent to the device, but it never was able to be detected afterwards.
        /// </summary>
        event EventHandler<Common.Tools.EventArgs<string>>    UpdateFailure;

        /// <summary>
        /// Fires as we know the device has started the reboot with the new firmware.
        /// </summary>
        event EventHandler                                    DeviceReconnectStart;

        /// <summary>
        /// Fires if the firmware was sent to the device, and it was able to communicate successfully afterwards.
        /// </summary>
        event EventHandler                                    UpdateComplete;

        /// <summary>
        /// Fires if the update operation was canceled, but the firmware very likely did not make it to the device.
        /// </summary>
        /// <remarks>"Very" unlikely: there is a small period after firmware has been sent to the device and before the 
        /// HTTP Response is retrieved. how small? seconds, probably.)</remarks>
        event EventHandler                                    UpdateCanceled;
        

        /// <summary>
        /// Begins the process of sending, then waiting for the device to reconnect.
        /// </summary>
        /// <param name="fwStream">Firmware update (i.e. bdl file)</param>
        /// <param name="device"></param>
        /// <param name="updateTimeSec">Expected time (in seconds) until it is finished updating.</param>
        void StartUpdate(Stream fwStream, IHPDevice device, int updateTimeSec);

        /// <summary>
        /// Do what you can to cancel the sending/re-connecting the device.
        /// </summary>
        void Cancel();
        
    }
}
