using System;

namespace Com.HP.App.HPToolkit.HPStreams.CompioWorkaround
{
    /// <summary>
    /// Reads the native bulk pipe a whole transfer at a time into its own buffer and hands out
    /// only what each caller asks for, keeping the rest for the next call.
    /// </summary>
    public class ReadBuffer
    {
        private const int BufferSize = 64 * 1024;

        private readonly byte[] m_buffer = new byte[BufferSize];
        private int m_offset;
        private int m_count;

        /// <summary>
        /// Fills bytes with up to size bytes; size comes back as the number delivered. A native
        /// read happens only when nothing is kept from the last one.
        /// </summary>
        public bool BufferedRead(byte[] bytes, ref ulong size)
        {
            if (m_count == 0)
            {
                ulong read = (ulong)m_buffer.Length;
                if (!USBCompStreamsInterface.ReadBulk(m_buffer, ref read))
                {
                    size = 0;
                    return false;
                }
                m_offset = 0;
                m_count = (int)Math.Min(read, (ulong)m_buffer.Length);
            }
            int n = (int)Math.Min(Math.Min(size, (ulong)bytes.Length), (ulong)m_count);
            Array.Copy(m_buffer, m_offset, bytes, 0, n);
            m_offset += n;
            m_count -= n;
            size = (ulong)n;
            return true;
        }
    }
}
