/*
 * Uploads a named file from the user's temp folder to a remote file-transfer endpoint through a
 * Windows BITS upload job, using the SharpBits COM interfaces. The remote base URL starts as a
 * built-in default and is replaced by a registry value when one is present. After the job is
 * resumed, Upload loops on the job state while a System.Timers.Timer counts ticks on a pool thread
 * and sets m_timeOut, the flag that ends the wait. A transferred job is completed and an errored
 * or still-active one is canceled. In every path the timer is disposed and both COM references are
 * released.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using SharpBits.Base;

namespace IXVEVO.CSI.InstallReportUploader
{
    public class FileUpload
    {
        private static readonly NLog.Logger m_logger = NLog.LogManager.GetLogger("InstallReportUploader");

        public void Upload(string uploadPackageName)
        {
            // Fallback base URL, kept when the registry key or value is missing or empty, or when
            // reading it throws; the package name is appended directly, so any replacement must
            // end with a slash.
            string serviceUploadUrl = @"http://filetransfer.example/ediags/FileTransferService/Upload/";

            // Read service url from registry
            try
            {
                const string regKey = @"Software\Velvito-Calmelix\HPUWebServices";

                // OpenSubKey returns null for a missing key, hence the check; a value stored as a
                // non-string type makes the cast throw, which the catch below logs while the
                // default URL stays in effect.
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKey))
                {
                    if (key != null)
                    {
                        var urlReg = (string)key.GetValue("FileTransferServiceUploadURL");
                        if (!string.IsNullOrEmpty(urlReg))
                        {
                            serviceUploadUrl = urlReg;
                            m_logger.Info("Using file transfer service URL in registry: {0}", urlReg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("FileUpload: FileTransferServiceUploadURL exception", ex);
            }

            IBackgroundCopyJob copyJob = null;
            IBackgroundCopyManager copyManager = null;

            try
            {
                // The as cast yields null if the COM object does not expose
                // IBackgroundCopyManager, and then the whole job block is skipped.
                copyManager = new BackgroundCopyManager() as IBackgroundCopyManager;

                if (copyManager != null)
                {
                    Guid jobGuid;
                    copyManager.CreateJob("HPTM:CSIInstallReport:Upload", BG_JOB_TYPE.BG_JOB_TYPE_UPLOAD, out jobGuid, out copyJob);

                    // After 60 seconds without progress during a transient error, BITS moves the
                    // job to the error state, which the checks after the loop handle.
                    copyJob.SetNoProgressTimeout(60); //seconds  

                    // Example: package name "a.zip" gives the remote name base URL + "a.zip" and
                    // the local file temp path + "a.zip"; GetTempPath ends with a separator, so
                    // plain concatenation forms the path. For an upload job, AddFile takes the
                    // remote name first and the local file second.
                    string fileSourceUrl = serviceUploadUrl + uploadPackageName;
                    string fileLocalUrl = Path.GetTempPath() + uploadPackageName;

                    m_logger.Info("Upload Name: {0}", fileSourceUrl);
                    m_logger.Info("Local Name: {0}", fileLocalUrl);

                    copyJob.AddFile(fileSourceUrl, fileLocalUrl);
                    // BITS creates jobs suspended, so nothing transfers until Resume is called.
                    copyJob.Resume();

                    // Monitor upload
                    Timer(60000, 1);
                                        
                    // The loop polls until the job leaves queued, connecting or transferring, or
                    // until the timer started above sets m_timeOut; a job still active then is canceled.
                    BG_JOB_STATE jobStateResult;

                    while (true)
                    {
                        copyJob.GetState(out jobStateResult);

                        if (jobStateResult != BG_JOB_STATE.BG_JOB_STATE_QUEUED &&
                            jobStateResult != BG_JOB_STATE.BG_JOB_STATE_CONNECTING &&
                            jobStateResult != BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING) 
                            break;

                        if (m_timeOut)
                            break;
                    }

                    // A transient error is treated as final here: its description is logged and
                    // the job is canceled instead of waiting for BITS to retry.
                    if (jobStateResult == BG_JOB_STATE.BG_JOB_STATE_ERROR || jobStateResult == BG_JOB_STATE.BG_JOB_STATE_TRANSIENT_ERROR)
                    {
                        IBackgroundCopyError error;
                        string strError = null;

                        copyJob.GetError(out error);
                        CultureInfo culture = CultureInfo.CurrentCulture;

                        // Example: LCID 0x0409 splits into primary 0x09 and sub 0x01, and
                        // MAKELANGID recombines them to 0x0409, the language BITS is asked to use
                        // for the error text.
                        int primaryLang = PRIMARYLANGID(culture.LCID);
                        int subLang = SUBLANGID(culture.LCID);
                        
                        error.GetErrorDescription((uint) (MAKELANGID(primaryLang, subLang)), out strError);

                        m_logger.Error("Error in uploading the file: {0}", strError);
                        m_logger.Info("Canceling upload");
                        copyJob.Cancel();
                        }
                    else if (jobStateResult != BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED)
                    {
                        // The job has not transferred, as when the wait timed out while it was active.
                        m_logger.Error("Upload not finished, job state: {0}", jobStateResult);
                        m_logger.Info("Canceling upload");
                        copyJob.Cancel();
                    }
                        else
                    {
                        // Reached only in the transferred state; Complete ends the job so BITS
                        // drops it from its queue.
                        copyJob.Complete();
                        m_logger.Info("Upload Complete");
                    }
                }
            }
            catch (Exception ex)
            {
                // A job created before the exception would otherwise stay in the BITS queue, so it
                // is canceled before logging.
                if (copyJob != null)
                {
                    copyJob.Cancel();
                }
                m_logger.ErrorException("Upload exception:", ex);
            }
            finally
            {
                if (aTimer != null)
                {
                    aTimer.Dispose();
                }


                // Both COM references are released whether the upload succeeded, failed or threw;
                // only a COM object can be released.
                if (copyJob != null && Marshal.IsComObject(copyJob))
                {
                    Marshal.ReleaseComObject(copyJob);
                }

                if (copyManager != null && Marshal.IsComObject(copyManager))
                {
                    Marshal.ReleaseComObject(copyManager);
                }
            }
        }

        /// <summary>
        /// Packs a Win32 LANGID with the sub-language in bits 10 to 15 and the primary language in
        /// bits 0 to 9.
        /// </summary>
        public static int MAKELANGID(int primary, int sub)
        {
            return (((ushort)(sub)) << 10) | (ushort)(primary);
        }

        public static int PRIMARYLANGID(int lcid)
        {
            // The ushort cast drops any LCID bits above bit 15 before the low 10 bits are kept.
            return (((ushort)(lcid)) & 0x3ff);
        }

        public static int SUBLANGID(int lcid)
        {
            return (((ushort)(lcid)) >> 10);
        }

        private System.Timers.Timer aTimer;

        /// <summary>
        /// Example: Upload calls Timer(60000, 1); the first Elapsed event at 60 s only raises the
        /// counter from 0 to 1, and the second at 120 s finds 1 &gt;= 1, so the upload wait ends
        /// after about two minutes.
        /// </summary>
        private void Timer(double tickTime, int tickCount)
        {
            m_ticks = tickCount;

            aTimer = new System.Timers.Timer();
            aTimer.Elapsed += new ElapsedEventHandler(TimerEventHandler);

            // Set the Interval to tick time (in milliseconds )
            aTimer.Interval = tickTime;
            aTimer.Enabled = true;
        }

        private int m_tickerCount;

        private int m_ticks;
        /// <summary>
        /// Written by the Elapsed handler on a thread-pool thread and read by the polling loop in
        /// Upload.
        /// </summary>
        private bool m_timeOut;

        /// <summary>
        /// A tick below the target count increments the counter; the first tick at or past it stops
        /// the timer, resets both counters and raises m_timeOut.
        /// </summary>
        private void TimerEventHandler(Object myObject, EventArgs myEventArgs)
        {
            if (m_tickerCount >= m_ticks)
            {
                aTimer.Stop();

                m_tickerCount = 0;               
                m_ticks = 0;
                m_timeOut = true;
            }
            else
            {
                m_tickerCount++;
            }
        }
    }
}
