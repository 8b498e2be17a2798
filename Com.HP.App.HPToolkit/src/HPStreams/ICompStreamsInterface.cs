using System;

namespace Com.HP.App.HPToolkit.HPStreams
{
    /// <summary>
    /// The composite USB I/O calls, one shim per native export, so the USB stream can run over
    /// either native library (USBCompStreamsInterface or UIOUSBCompStreamInterface).
    /// </summary>
    public interface ICompStreamsInterface
    {
        bool IsConnectedShim(string port);
        bool OpenBulkShim(string port);
        bool CloseBulkShim();
        bool ReadBulkShim(byte[] bytes, ref ulong size);
        bool WriteBulkShim(byte[] bytes, ref ulong size);
        void SetTimeoutShim(ulong timeout);
        void SetOpenTimeoutShim(ulong timeout);
        bool WaitForInterruptEventShim(IntPtr InterruptEvent);
        bool ExclusiveBulkLockShim(String port, String key, ulong duration);
        bool ExclusiveBulkUnlockShim(String port, String key);
        bool ExclusiveBulkCheckPermissionShim(String port, String key);
        bool OpenInterruptShim(String port);
        bool CloseInterruptShim();
        bool CancelInterruptShim();
    }
}
