using System;
using System.IO;

namespace Com.HP.App.HPToolkit.HPStreams
{
    /// <summary>
    /// Base of the device streams (TcpStream for a networked printer, Dot4Stream for a USB one):
    /// a System.IO.Stream that knows the address it was opened on and adds the two plain reads
    /// the device code uses.
    /// </summary>
    public abstract class HPStream : Stream
    {
        private readonly string _address;

        /// <summary>
        /// Keeps the address as it was passed.
        /// </summary>
        /// <param name="address">The device address the stream is opened on.</param>
        protected HPStream(string address)
        {
            _address = address;
        }

        /// <summary>
        /// The device address the stream was opened on.
        /// </summary>
        public string Address
        {
            get { return _address; }
        }

        /// <summary>
        /// Reads one byte; -1 when nothing can be read.
        /// </summary>
        public abstract int Read();

        /// <summary>
        /// Reads into the whole buffer; returns the number of bytes read.
        /// </summary>
        public abstract int Read(byte[] buffer);
    }
}
