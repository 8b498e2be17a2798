// STAND-IN for SharpBits.Base, the COM interop of the Windows Background Intelligent Transfer
// Service (BITS), which this machine does not have. It keeps the calls the uploader makes and
// does their work itself: Resume uploads the job's file to its remote URL by HTTP PUT on a worker
// thread, and the job's state moves on as a BITS job's does (queued, connecting, transferring,
// transferred) or to error with the failure's message kept for GetErrorDescription.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace SharpBits.Base
{
    public enum BG_JOB_TYPE
    {
        BG_JOB_TYPE_UPLOAD = 1
    }

    public enum BG_JOB_STATE
    {
        BG_JOB_STATE_QUEUED = 0,
        BG_JOB_STATE_CONNECTING = 1,
        BG_JOB_STATE_TRANSFERRING = 2,
        BG_JOB_STATE_ERROR = 4,
        BG_JOB_STATE_TRANSIENT_ERROR = 5,
        BG_JOB_STATE_TRANSFERRED = 6
    }

    public interface IBackgroundCopyManager
    {
        void CreateJob(string DisplayName, BG_JOB_TYPE Type, out Guid pJobId, out IBackgroundCopyJob ppJob);
    }

    public interface IBackgroundCopyJob
    {
        void SetNoProgressTimeout(uint Seconds);
        void AddFile(string RemoteUrl, string LocalName);
        void Resume();
        void GetState(out BG_JOB_STATE pVal);
        void GetError(out IBackgroundCopyError ppError);
        void Cancel();
        void Complete();
    }

    public interface IBackgroundCopyError
    {
        void GetErrorDescription(uint LanguageId, out string pErrorDescription);
    }

    /// <summary>
    /// Creates upload jobs.
    /// </summary>
    public class BackgroundCopyManager : IBackgroundCopyManager
    {
        public void CreateJob(string DisplayName, BG_JOB_TYPE Type, out Guid pJobId, out IBackgroundCopyJob ppJob)
        {
            pJobId = Guid.NewGuid();
            ppJob = new UploadJob();
        }
    }

    /// <summary>
    /// One upload of one file.
    /// </summary>
    internal class UploadJob : IBackgroundCopyJob, IBackgroundCopyError
    {
        private volatile BG_JOB_STATE m_state = BG_JOB_STATE.BG_JOB_STATE_QUEUED;
        private string m_error;
        private string m_remoteUrl;
        private string m_localName;
        private int m_timeoutMs = 14 * 24 * 3600 * 1000;
        private HttpWebRequest m_request;

        public void SetNoProgressTimeout(uint Seconds)
        {
            m_timeoutMs = (int)Math.Min(Seconds * 1000L, int.MaxValue);
        }

        public void AddFile(string RemoteUrl, string LocalName)
        {
            m_remoteUrl = RemoteUrl;
            m_localName = LocalName;
        }

        public void Resume()
        {
            new Thread(Transfer) { IsBackground = true }.Start();
        }

        private void Transfer()
        {
            try
            {
                m_state = BG_JOB_STATE.BG_JOB_STATE_CONNECTING;
                m_request = (HttpWebRequest)WebRequest.Create(m_remoteUrl);
                m_request.Method = "PUT";
                m_request.Timeout = m_timeoutMs;
                m_request.ReadWriteTimeout = m_timeoutMs;
                using (FileStream file = File.OpenRead(m_localName))
                {
                    m_request.ContentLength = file.Length;
                    using (Stream body = m_request.GetRequestStream())
                    {
                        m_state = BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING;
                        file.CopyTo(body);
                    }
                }
                using (m_request.GetResponse())
                {
                }
                m_state = BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED;
            }
            catch (Exception ex)
            {
                m_error = ex.Message;
                m_state = BG_JOB_STATE.BG_JOB_STATE_ERROR;
            }
        }

        public void GetState(out BG_JOB_STATE pVal)
        {
            pVal = m_state;
        }

        public void GetError(out IBackgroundCopyError ppError)
        {
            ppError = this;
        }

        public void GetErrorDescription(uint LanguageId, out string pErrorDescription)
        {
            pErrorDescription = m_error;
        }

        public void Cancel()
        {
            HttpWebRequest request = m_request;
            if (request != null)
            {
                request.Abort();
            }
        }

        public void Complete()
        {
        }
    }
}
