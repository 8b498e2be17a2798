using System;
using System.IO;
using Com.HP.App.HPTools.HPDebug;


namespace Com.HP.App.HPToolkit.HPStreams
{
	/// <summary>
	/// Dot4StreamsInterface is called statically and its Close takes no channel argument, so the
	/// open channel is tracked there and not in this object.
	/// </summary>
	public class Dot4Stream : HPStream	
	{
		bool	_didChannelOpen;
		string	_serviceName;
		/// <summary>
		/// Throws unless the channel opened, so a constructed instance always has _didChannelOpen
		/// set.
		/// </summary>
		public Dot4Stream(string address, int portNum, string serviceName, bool useStream) : base(address)
		{
			_serviceName = serviceName;
			_didChannelOpen = Dot4StreamsInterface.OpenConnection(address, portNum, serviceName, useStream);
            if (!_didChannelOpen)
            {
                throw new Exception("Dot4Stream constructor, could not connect: " + Address);
            }
		}

		/// <summary>
		/// close the device
		/// </summary>
		public override void Close()
		{
			if (_didChannelOpen)
			{
				// A failed native close throws before base.Close runs.
				bool result = Dot4StreamsInterface.Close();
				if (!result)
				{
				    throw new Exception("Dot4Stream.Close(), could not close connection: " + Address);
				}
			}
			base.Close();
		}

		#region implementation of member variables in abstract classses

		/// <summary>
		/// Reading is always supported on an open channel.
		/// </summary>
		public override bool CanRead
		{
            get { return true; }
		}

		/// <summary>
		/// Writing is always supported on an open channel.
		/// </summary>
		public override bool CanWrite
		{
            get { return true; }
		}

		/// <summary>
		/// Seeking is not suppotted for this stream.
		/// </summary>
		public override bool CanSeek
		{
            get { return false; }
		}

		/// <summary>
		/// Length is not known on this stream, always 0.
		/// </summary>
		public override long Length
		{
			get
			{
			    return 0;
			}
		}

		/// <summary>
		/// Since data may not be available and since seeking is not supported the position is meaningless.
		/// </summary>
		public override long Position
		{
			get 
			{
                return 0;
			}
			set
			{
                if (Position > 0)
                {
                    Position = value;
                }
			}
		}
		#endregion  

		#region implementation of member functions in abstract classses
        /// <summary>
        /// blocking read  
        /// </summary>
        /// <returns>[int]1 byte read</returns>
		public override int Read()
		{ 
			int result = -1;
			if (_didChannelOpen)
			{
				byte[] tempArray = new byte[1];
				result = Read(tempArray, 0, 1);
				// A read of no byte is the end of the data.
				result = result == 1 ? tempArray[0] : -1;
			}
			return result;

		}
		/// <summary>
		/// blocking read  
		/// </summary>
		/// <param name="buffer">[byte[]] to store the bytes read</param>
		/// <returns>[int]number of bytes read</returns>
		public override int Read(byte[] buffer)
		{
			ulong numBytesRead = 0;
			if (_didChannelOpen)
			{
				// numBytesRead goes in as the buffer length and comes back as the bytes delivered.
				// A native failure maps to -1 rather than an exception, unlike Write.
				numBytesRead = (ulong)buffer.Length;
				bool result = Dot4StreamsInterface.Read(buffer, ref numBytesRead);
				if(!result)
				{
					return -1;
				}  
			}
			return (int)numBytesRead;
		}

        /// <summary>
        /// blocking read  
        /// </summary>
        /// <param name="buffer">[byte[]] to store the bytes read</param>
        /// <param name="offset">[int] starting position to start from that array while storing the bytes read</param>
        /// <param name="count">[int] number of bytes to read</param>
        /// <returns>[int]number of bytes read</returns>
		public override int Read(byte[] buffer, int offset, int count)
		{
		    ulong numBytesToRead = (ulong)count;
            
            // Staged through a temporary array because the native call fills from index 0 and
            // takes no offset. offset + count must fit in buffer.
            byte[] tempArray = new byte[numBytesToRead];
            
			// A count of 0 returns 0 without calling the native read.
			if (_didChannelOpen && numBytesToRead!=0)
			{
                bool result = Dot4StreamsInterface.Read(tempArray, ref numBytesToRead);
				if (!result)
				{
					return -1;
				}
                
                for (int i = 0; i < tempArray.Length; i++)
                {
                    buffer[i + offset] = tempArray[i];
                }
                return (int)numBytesToRead;
			}
            return 0;
		}

        /// <summary>
        /// blocking write  
        /// </summary>
        /// <param name="buffer">[byte[]]array which store the bytes to write</param>
        /// <param name="offset">[int] starting position to start reading from the array to write</param>
        /// <param name="count">[int] number of bytes to write</param>
		public override void Write(byte[] buffer, int offset, int count)
		{
            // Copies count bytes starting at offset into a fresh array for the same reason. If
            // offset + count runs past buffer, this throws before anything is sent.
            byte[] tempArray = new byte[count];
            
            for (int i = 0; i < tempArray.Length; i++)
            {
                tempArray[i] = buffer[i + offset];
            }
			if (_didChannelOpen)
			{
				ulong numBytes = (ulong)count;
				// A native failure throws here, whereas Read reports failure as -1.
				bool result = Dot4StreamsInterface.Write(tempArray, ref numBytes);
				if (!result)
				{
				    throw new Exception("Dot4Stream.Write(): " + Address);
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
		/// Seek is not suppotted on this stream so this is a nop.
		/// </summary>
		/// <param name="offset">Ignored</param>
		/// <param name="origin">Ignored</param>
		/// <returns>0L</returns>
		public override long Seek(long offset, SeekOrigin origin)
		{
			return 0;
		}

		/// <summary>
		/// Set Length is not suppotted on this stream so this is a nop.
		/// </summary>
		/// <param name="value">Ignored</param>
		public override void SetLength(long value)
		{
		}
		#endregion

	}
}
