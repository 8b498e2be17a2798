/*
 * Binds the exported functions of the native hpbuio32 library through P/Invoke and exposes each
 * one again as an instance method, so a caller can reach them through ICompStreamsInterface. Every
 * Shim method passes its arguments unchanged to the matching static extern and returns its result.
 * The class has no fields, so any open channel state is held by the native library. isPresent lets
 * a caller look for the DLL on disk first, since calling an extern whose DLL cannot be found
 * throws DllNotFoundException.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

using Com.HP.App.HPTools.HPDebug;


namespace Com.HP.App.HPToolkit.HPStreams
{
	public class UIOUSBCompStreamInterface : ICompStreamsInterface
    {
		public UIOUSBCompStreamInterface()
		{

		}

		#region Native Compio methods 
		[DllImport("hpbuio32", EntryPoint = "IsConnected")]
		public static extern bool IsConnected(string port);

		/// <summary>
		/// Opening a bulk channel takes a port name, but CloseBulk takes no argument and no handle
		/// is returned, so which channel is open is tracked inside the library.
		/// </summary>
		[DllImport("hpbuio32",  EntryPoint="OpenBulk")]
		public static extern bool OpenBulk(string port);

		[DllImport("hpbuio32", EntryPoint="CloseBulk")]
		public static extern bool CloseBulk();

		/// <summary>
		/// size is passed by reference so the library can write back a byte count; ulong is
		/// marshaled as a 64-bit value, which the native export has to match.
		/// </summary>
		[DllImport("hpbuio32", EntryPoint="ReadBulk")]
		public static extern bool ReadBulk(byte[] bytes, ref ulong size);

		[DllImport("hpbuio32",  EntryPoint="WriteBulk")]
		public static extern bool WriteBulk(byte[] bytes, ref ulong size);

		[DllImport("hpbuio32",  EntryPoint="SetTimeout")]
		public static extern void SetTimeout(ulong timeout);

		[DllImport("hpbuio32",  EntryPoint="SetOpenTimeout")]
		public static extern void SetOpenTimeout(ulong timeout);

		/// <summary>
		/// The event is passed as a raw IntPtr handle, so the caller owns it and has to keep it
		/// valid for the whole wait.
		/// </summary>
		[DllImport("hpbuio32",  EntryPoint="WaitForInterruptEvent")]
		public static extern bool WaitForInterruptEvent(IntPtr InterruptEvent);
              
        [DllImport("hpbuio32", EntryPoint = "ExclusiveBulkLock")]
        public static extern bool ExclusiveBulkLock(string port, string key, ulong duration);

        [DllImport("hpbuio32", EntryPoint = "ExclusiveBulkUnlock")]
        public static extern bool ExclusiveBulkUnlock(string port, string key);

	    [DllImport("hpbuio32", EntryPoint = "ExclusiveBulkCheckPermission")]
        public static extern bool ExclusiveBulkCheckPermission(string port, string key);

		[DllImport("hpbuio32",  EntryPoint="OpenInterrupt")]
		public static extern bool OpenInterrupt(string port);

		[DllImport("hpbuio32",  EntryPoint="CloseInterrupt")]
		public static extern bool CloseInterrupt();

		[DllImport("hpbuio32",  EntryPoint="CancelInterrupt")]
		public static extern bool CancelInterrupt();
		#endregion

        /// <summary>
        /// Checks SysWOW64 first, where 64-bit Windows keeps 32-bit DLLs, then falls back to
        /// System32, the only one of the two on 32-bit Windows; it only tests that the file exists
        /// and does not load it.
        /// </summary>
        public static Boolean isPresent()
        {
            Boolean Result = false;
            // If SystemRoot is unset this is null, and the concatenation yields a path from the
            // current drive's root, such as "\SysWOW64\hpbuio32.dll".
            String env_path = Environment.GetEnvironmentVariable("SystemRoot");
            Result = File.Exists(env_path + "\\SysWOW64\\hpbuio32.dll");
            if (!(Result))
            {
                Result = File.Exists(env_path + "\\System32\\hpbuio32.dll");
            }
            return Result;
        }
		#region Shim functions that have the literal implementation of the DLL import methods
		public bool	IsConnectedShim(string port)
		{
			return IsConnected(port);
		}
		
		public bool	OpenBulkShim(string port)
		{
			return OpenBulk(port);
		}

		public bool	CloseBulkShim()
		{
			return CloseBulk();
		}
		
		/// <summary>
		/// Unlike USBCompStreamsInterface, this read goes straight to the native call with no
		/// managed buffering.
		/// </summary>
		public bool	ReadBulkShim(byte[] bytes, ref ulong size)
		{
			return ReadBulk(bytes, ref size);
		}
		
		public bool	WriteBulkShim(byte[] bytes, ref ulong size)
		{
			return WriteBulk(bytes, ref size);
		}
		
		public void	SetTimeoutShim(ulong timeout)
		{
			SetTimeout(timeout);
		}
		
		public void	SetOpenTimeoutShim(ulong timeout)
		{
			SetOpenTimeout(timeout);
		}
		
		public bool	WaitForInterruptEventShim(IntPtr InterruptEvent)
		{
			return WaitForInterruptEvent(InterruptEvent);
		}
		
		public bool	ExclusiveBulkLockShim(String port, String key, ulong duration)
		{
			return ExclusiveBulkLock(port, key, duration);
		}

		public bool
		ExclusiveBulkUnlockShim(String port, String key)
		{
			return ExclusiveBulkUnlock(port, key);
		}
		
		public bool ExclusiveBulkCheckPermissionShim(String port, String key)
		{
			return ExclusiveBulkCheckPermission(port, key);
		}
		
		public bool	OpenInterruptShim(String port)
		{
			return OpenInterrupt(port);
		}
		
		public bool	CloseInterruptShim()
		{
			return CloseInterrupt();
		}
		
		public bool	CancelInterruptShim()
		{
			return CancelInterrupt();
		}
		#endregion

		
	}
}
