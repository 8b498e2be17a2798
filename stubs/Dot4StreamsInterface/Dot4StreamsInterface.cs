// STAND-IN: the native Dot4 channel of a USB or parallel printer. This machine has no such
// device and no Dot4 driver, so no channel ever opens: OpenConnection returns false and
// Dot4Stream reports that it could not connect, as it does on a machine without the printer.
namespace Com.HP.App.HPToolkit.HPStreams
{
    /// <summary>
    /// Stand-in for the native Dot4 channel calls that Dot4Stream makes.
    /// </summary>
    public static class Dot4StreamsInterface
    {
        /// <summary>
        /// No Dot4 device is present: the channel does not open.
        /// </summary>
        public static bool OpenConnection(string address, int portNum, string serviceName, bool useStream)
        {
            return false;
        }

        /// <summary>
        /// No channel is open, so there is nothing to close.
        /// </summary>
        public static bool Close()
        {
            return false;
        }

        /// <summary>
        /// No channel is open: nothing is read.
        /// </summary>
        public static bool Read(byte[] buf, ref ulong n)
        {
            n = 0;
            return false;
        }

        /// <summary>
        /// No channel is open: nothing is written.
        /// </summary>
        public static bool Write(byte[] buf, ref ulong n)
        {
            n = 0;
            return false;
        }
    }
}
