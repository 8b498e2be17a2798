using System;
using System.Collections;

namespace Com.HP.App.HPToolkit
{
    /// <summary>
    /// Handle of the device service, as its clients use it.
    /// </summary>
    public interface IBeldaFenService
    {
        /// <summary>
        /// Asks the service for the printers it knows: PRINTER_INFORMATION_TRANSPORT_STRUCT items.
        /// ReturnValue comes back true when the service answered.
        /// </summary>
        void ReturnDeviceList(ref ArrayList ListOfDevices, ref bool ReturnValue);
    }
}
