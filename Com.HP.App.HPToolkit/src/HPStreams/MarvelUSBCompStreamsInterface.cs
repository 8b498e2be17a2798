using System;

// Comment - c# syntax for "include"
using System.Runtime.InteropServices;

namespace Com.HP.App.HPToolkit.HPStreams
{
    // #Wiki: MarvelUSBCompStreamsInterface, Wrapper class to provde access to the C++ MarvelUSB Composite dll.
    // 
    // #Applicability: Object should be used to access relevant MarvelUSB Composite dll functions.
    // 
    // #Pre-conditions: The C++ dll of MarvelUSB must be in the same folder as the calling app executable.
    // 
    // #Propogated: None
    // 
    // #RecommendSyncCalls: Yes
    //
    // #ConstructorUsage: var MarvelUSBCompStreamsInterface = new MarvelUSBCompStreamsInterface();
    // 

    // Comment - We use a namespace to avoid naming conflicts.
    // Namespaces have nothing to do with directories, file names etc. You can have
    // multiple classes (even with same name) in different namespaces. Here we're using
    // our own root-level namespace HPToolkit. The convention is to have "." separate
    // different hierarchies in the namespace.
    // If a class is declared in a namespace, the fully qualified name to refer to the
    // class becomes HPToolkit.[MyClassName], to disambiguate it from classes of the same
    // name from a different namespace.
    /// <summary>
    /// MarvelUSBCompStreamsInterface
    /// </summary>
    /// <threadsafety static="false" instance="false" />
    public class MarvelUSBCompStreamsInterface
    {
        // Comment - we "declare" all the formally exposed methods as static external.
        // The actual prototype of the method MUST match the C++ dll. 
        // The constructor exposed by the dll must be of the form:
        // extern "C" EXPORTED [RETURNTYPE] [FUNCTIONNAME]([Comma delimited list of parameters])

        /// <summary>
        /// OpenBulk
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        [DllImport("mvusbews", EntryPoint = "OpenBulk")]
        public static extern bool OpenBulk(String port);

        /// <summary>
        /// CloseBulk
        /// </summary>
        /// <returns></returns>
        [DllImport("mvusbews", EntryPoint = "CloseBulk")]
        public static extern bool CloseBulk();

        /// <summary>
        /// ReadBulk
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [DllImport("mvusbews", EntryPoint = "ReadBulk")]
        public static extern bool ReadBulk(byte[] bytes, ref ulong size);

        /// <summary>
        /// WriteBulk
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [DllImport("mvusbews", EntryPoint = "WriteBulk")]
        public static extern bool WriteBulk(byte[] bytes, ref ulong size);

        /// <summary>
        /// WaitForInterruptEvent
        /// </summary>
        /// <param name="InterruptEvent"></param>
        /// <returns></returns>
        [DllImport("mvusbews", EntryPoint = "WaitForInterruptEvent")]
        public static extern bool WaitForInterruptEvent(IntPtr InterruptEvent);

        /// <summary>
        /// MarvelUSBCompStreamsInterface Constructor.
        /// </summary>
        public MarvelUSBCompStreamsInterface()
        {
            // The extern methods are static, so an instance is not needed to call them;
            // constructing one only writes this line to the console.
            Console.WriteLine("MarvelUSBCompStreamsInterface constructor: initializing...");
        }
    } // MarvelUSBCompStreamsInterface
} // namespace Com.HP.App.HPToolkit.HPStreams
