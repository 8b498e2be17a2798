using System.IO;

namespace LogAnalyzer
{
    /// <summary>
    /// An installer log on disk.
    /// </summary>
    public class LogFileStream
    {
        private readonly string m_path;

        public LogFileStream(string path)
        {
            m_path = path;
        }

        /// <summary>
        /// Opens the log to read, shared, so a log the installer still writes can be read.
        /// </summary>
        public Stream GetStream()
        {
            return new FileStream(m_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
        }
    }
}
