/*
 * Implements ICompStreamsInterface over the native hppccompio library, with the same exports as
 * the hpbuio32 binding, so a variable of the interface type can hold either implementation. Most
 * Shim methods pass their arguments unchanged to the static externs. Reads instead go through a
 * per-instance CompioWorkaround.ReadBuffer, so the byte count a caller gets back comes from its
 * BufferedRead rather than directly from ReadBulk. That buffer, created in the constructor, is the
 * only state the class holds.
 */
using System;
using System.Runtime.InteropServices;
using Com.HP.App.HPTools.HPDebug;


namespace Com.HP.App.HPToolkit.HPStreams
{
        public class USBCompStreamsInterface : ICompStreamsInterface
	{
        /// <summary>
        /// Held per instance while the externs are static and take no handle, so each instance
        /// keeps its own read buffer even though the native calls are shared.
        /// </summary>
        CompioWorkaround.ReadBuffer m_readBuffer;

        public USBCompStreamsInterface()
		{
            // Created here so ReadBulkShim never meets a null buffer.
            m_readBuffer = new CompioWorkaround.ReadBuffer();
			
		}

		#region Native Compio methods 
		[DllImport("hppccompio", EntryPoint = "IsConnected")]
		public static extern bool IsConnected(string port);

		[DllImport("hppccompio",  EntryPoint="OpenBulk")]
		public static extern bool OpenBulk(string port);

		[DllImport("hppccompio", EntryPoint="CloseBulk")]
		public static extern bool CloseBulk();

		[DllImport("hppccompio", EntryPoint="ReadBulk")]
		public static extern bool ReadBulk(byte[] bytes, ref ulong size);

		[DllImport("hppccompio",  EntryPoint="WriteBulk")]
		public static extern bool WriteBulk(byte[] bytes, ref ulong size);

		[DllImport("hppccompio",  EntryPoint="SetTimeout")]
		public static extern void SetTimeout(ulong timeout);

		[DllImport("hppccompio",  EntryPoint="SetOpenTimeout")]
		public static extern void SetOpenTimeout(ulong timeout);

		[DllImport("hppccompio",  EntryPoint="WaitForInterruptEvent")]
		public static extern bool WaitForInterruptEvent(IntPtr InterruptEvent);
              
        [DllImport("hppccompio", EntryPoint = "ExclusiveBulkLock")]
        public static extern bool ExclusiveBulkLock(string port, string key, ulong duration);

        [DllImport("hppccompio", EntryPoint = "ExclusiveBulkUnlock")]
        public static extern bool ExclusiveBulkUnlock(string port, string key);

	    [DllImport("hppccompio", EntryPoint = "ExclusiveBulkCheckPermission")]
        public static extern bool ExclusiveBulkCheckPermission(string port, string key);

		[DllImport("hppccompio",  EntryPoint="OpenInterrupt")]
		public static extern bool OpenInterrupt(string port);

		[DllImport("hppccompio",  EntryPoint="CloseInterrupt")]
		public static extern bool CloseInterrupt();

		[DllImport("hppccompio",  EntryPoint="CancelInterrupt")]
		public static extern bool CancelInterrupt();
		#endregion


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
		/// size keeps the same ref convention as ReadBulk, so a caller sees the same signature
		/// whichever implementation it holds.
		/// </summary>
		public bool	ReadBulkShim(byte[] bytes, ref ulong size)
		{
            return m_readBuffer.BufferedRead(bytes, ref size);
		}
		
		/// <summary>
		/// Writes are not buffered; WriteBulk reports back through size directly.
		/// </summary>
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
		
		public bool	ExclusiveBulkUnlockShim(String port, String key)
		{
			return ExclusiveBulkUnlock(port, key);
		}
		
		public bool	ExclusiveBulkCheckPermissionShim(String port, String key)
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
