using System;
using System.IO;
using System.Net.Sockets;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.App.HPToolkit.HPStreams
{
    /// <summary>
    /// Provide a stream interface over TCP/IP sockets.
    /// Using TCP Socket
    /// </summary>
    /// <param name="address">The network address to connect to (e.g. "192.168.0.1")</param>
    /// <param name="portNum">The port number to connect to.</param>
    /// <param name="timeOut">The number of milliseconds to allow the connection to be inactive before closing it.</param>
    public class TcpStream : HPStream
    {
        private MyTcpClient _clientSocket;		// TCP stack socket
        private NetworkStream _stream;	// Socket wrapped with a NetworkStream
        private int _portNum;

        /// <summary>
        /// Connects inside the constructor, so a TcpStream that was constructed has a live client;
        /// any connect failure reaches the caller as an exception. The base class gets the address
        /// as passed, while the connect uses the trimmed, lower-cased copy. A timeOut of -1 selects
        /// 12000 ms (12 s), used for both receive and send.
        /// </summary>
        public TcpStream(string address, int portNum, int timeOut)
            : base(address)
        {

            address = address.Trim();
            address = address.ToLower();
            _portNum = portNum;
            // If no timeout is provided use a default
            if (timeOut == -1)
            {
                timeOut = 12000;	// timeout in milliseconds
            }
            
            //By default Address family is IPV4
            AddressFamily addrFamily = AddressFamily.Unknown;
            // Any colon in the string selects IPv6; everything else is connected as IPv4.
            if (address.Contains(":"))
            {
                //Indicates that IPV6 is being used
                addrFamily = AddressFamily.InterNetworkV6;
            }
            else
            {
                addrFamily = AddressFamily.InterNetwork;
            }

            try
            {
                Connect(address, timeOut, addrFamily);

            }
			catch (System.Exception ex)
            {
                if (addrFamily == AddressFamily.InterNetworkV6)
                {
                    //Retry the connection once more over IPv6; a retry that connects keeps the connection.
                    try
                    {
                        Connect(address, timeOut, AddressFamily.InterNetworkV6);
                        return;
                    }
                    catch (Exception ex2)
                    {
                        System.Console.WriteLine("Still could not connect" + ex2.Message);
                    }
                    
                }

                //Close tcpClient if connect to server it failed. Couldn't throw Exception without closing tcpClient.

                if (_clientSocket != null)
                {
                    // _clientSocket is assigned before the connect is attempted, so after a failed
                    // connect it is normally non-null and must be closed here, before the
                    // exception leaves the constructor.
                    Close();
                }
                throw ex;
            }
            
                

            if (_clientSocket == null)
            {
                 throw new Exception("IPSocketStreams constructor, Could not connect: " + Address);
            }

        }


        public MyTcpClient TcpClient
        {
            get
            {
                return _clientSocket;
            }
        }

        public NetworkStream Stream
        {
            get
            {
                return _stream;
            }
        }
		
        /// <summary>
        /// Builds a new client on every call, closing and replacing any earlier one. The timeouts
        /// are applied only after connecting, so the connect itself does not use timeOut.
        /// </summary>
        void Connect(string address, int timeOut, AddressFamily addrFamily)
        {
            DebugOutput.WriteLine(
                    "TcpStreams.Connect(): address: {0}, timeout: {1}",
                    3,
                    address, timeOut
                );
            if (_clientSocket != null)
            {
                _clientSocket.Close();
            }
            _clientSocket = new MyTcpClient(addrFamily);
            _clientSocket.Connect(address, _portNum);
            // Milliseconds, the same value for receive and send. A read that blocks longer than
            // this throws, which Read turns into a Close plus a wrapped exception.
            _clientSocket.ReceiveTimeout = timeOut;
            _clientSocket.SendTimeout = timeOut;
            _stream = _clientSocket.GetStream();
        }

        /// <summary>
        /// Dispose of this object 
        /// closing the network stream and the connection if they are open.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // Nulling _clientSocket is what makes later Read calls return 0 (or -1 for the
            // single-byte Read) and Write calls do nothing, instead of touching a disposed stream.
            if (disposing)
            {
                try
                {
                    if (_clientSocket != null)
                    {
                        // The stream is null when the connect failed before it was obtained.
                        if (_stream != null)
                        {
                            _stream.Dispose();
                        }
                        _clientSocket.Close();
                        _clientSocket = null;
                    }
                }
                catch (System.Exception ex)
                {
                    new System.Exception("IPSocketStreams.Dispose(): " + Address + ", Could not close connection: " + ex.Message);
                }
            }

            base.Dispose(disposing);

        }
        #region implementation of member variables in abstract classses

        /// <summary>
        /// Reading from a network stream is always supported on a connected network stream.
        /// </summary>
        public override bool CanRead
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Writing to a network stream is always supported on a connected network stream.
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Seeking is not suppotted for a network stream.
        /// </summary>
        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Length is not known on a network stream, always 0.
        /// </summary>
        public override long Length
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Since data may not be available and since seeking is not supported the position on a Network stream is meaningless.
        /// </summary>
        public override long Position
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        #endregion  


        #region implementation of member functions in abstract classses

        /// <summary>
        /// Returns the byte as 0–255, or -1 at the end of the data or when the client has already been closed.
        /// </summary>
        public override int Read()
        {
            int result = -1;
            if (_clientSocket != null)
            {
                byte[] tempArray = new byte[1];
                result = Read(tempArray, 0, 1);
                // A read of no byte is the end of the data: the peer closed the connection.
                result = result == 1 ? tempArray[0] : -1;
            }
            return result;

        }

        /// <summary>
        /// Data may or may not be available for reading on the network stream.
        /// Hence reads may not return any data even though data will be forthcoming...
        /// </summary>
        public override int Read(byte[] buffer)
        {
            int numBytesRead = 0;
            if (_clientSocket != null)
            {
                try
                {
                    // NetworkStream.Read may return fewer bytes than asked for, and returns 0 once
                    // the remote end has closed the connection.
                    numBytesRead = _stream.Read(buffer, 0, buffer.Length);
                }
                catch (System.Exception ex)
                {
                    // Any failure, including a receive timeout, closes the connection before
                    // rethrowing. The stream cannot be used again after one error.
                    Close();
                    throw new System.Exception("IPSocketStreams.Read(): " + Address + ", Could not read from socket: " + ex.Message);
                }
            }
            return numBytesRead;
        }

        /// <summary>
        /// Data may or may not be available for reading on the network stream.
        /// Hence reads may not return any data even though data will be forthcoming...
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int numBytesRead = 0;
            if (_clientSocket != null)
            {
                try
                {
                    numBytesRead = _stream.Read(buffer, offset, count);
                }
                catch (System.Exception ex)
                {
                    Close();
                    throw new System.Exception("IPSocketStreams.Read(): " + Address + ", Could not read from socket: " + ex.Message);
                }
            }
            return numBytesRead;
        }

        /// <summary>
        /// Once the client has been closed, writes are dropped without an error.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (_clientSocket != null)
            {
                try
                {
                    _stream.Write(buffer, offset, count);
                }
                catch (System.Exception ex)
                {
                    Close();
                    throw new System.Exception("IPSocketStreams.Write(): " + Address + ", Could not write to socket: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// All data is write through, do nothing.
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// Seek is not suppotted on network streams so this is a nop.
        /// </summary>
        /// <param name="offset">Ignored</param>
        /// <param name="origin">Ignored</param>
        /// <returns>0L</returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            return 0;
        }

        /// <summary>
        /// Set Length is not suppotted on network streams so this is a nop.
        /// </summary>
        /// <param name="value">Ignored</param>
        public override void SetLength(long value)
        {
        }
        #endregion

     }

    /// <summary>
    /// The address family is fixed at construction and has to match the address later passed to
    /// Connect.
    /// </summary>
    public class MyTcpClient : TcpClient
    {
        public MyTcpClient(AddressFamily family)
            : base(family)
        {
        }
        public Socket GetSocket
        {
            get
            {
                return Client;
            }
        }

    }
}
