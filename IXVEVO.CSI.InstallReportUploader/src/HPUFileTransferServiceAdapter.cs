/*
 * Adapts the file-transfer web-service proxy to IHPUFileTransferService and forwards the download
 * and upload content lookups unchanged. The endpoint comes from the proxy default, then the
 * FileTransferServiceURL registry value read in the constructor, then a non-empty URL given to
 * Initialize; the last one set wins. This value is separate from the FileTransferServiceUploadURL
 * value that FileUpload reads for the BITS transfer.
 */
using System;
using System.Threading;
using IXVEVO.CSI.InstallReportUploader.HPUFileTransferService;
using Microsoft.Win32;

namespace IXVEVO.CSI.InstallReportUploader
{
    public class HPUFileTransferServiceAdapter : IHPUFileTransferService, IDisposable
    {
        private readonly FileTransferService m_fileTransferService;
        private static readonly NLog.Logger m_logger = NLog.LogManager.GetLogger("InstallReportUploader");

        public HPUFileTransferServiceAdapter()
        {
            m_fileTransferService = new FileTransferService();

            try
            {
                const string regKey = @"Software\Velvito-Calmelix\HPUWebServices";

                using (var key = Registry.LocalMachine.OpenSubKey(regKey))
                {
                    if (key != null)
                    {
                        var urlReg = (string)key.GetValue("FileTransferServiceURL");
                        if (!string.IsNullOrEmpty(urlReg))
                        {
                            m_fileTransferService.Url = urlReg;
                            m_logger.Info("Using file transfer service URL in registry: {0}", urlReg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Registry errors are logged and leave the proxy on its current URL.
                m_logger.ErrorException("HPUFileTransferServiceAdapter exception", ex);
            }
        }

        /// <summary>
        /// Initialize file transfer service adapter
        /// </summary>
        /// <param name="url">The file transfer service url</param>
        public void Initialize(string url)
        {
            // Null or empty input leaves the URL as it is.
            if (url != null && url != string.Empty)
            {
                m_fileTransferService.Url = url;
                m_logger.Info("Using file transfer service URL from parameter: {0}", url);
            }
        }


        public DownloadContent GetDownloadContent(string ContentIds, int LanguageId)
        {
            return m_fileTransferService.GetDownloadContent(ContentIds, LanguageId);
        }

        /// <summary>
        /// Returns whatever the proxy returns; HPUCatalog checks the result for null and for empty
        /// Contents.
        /// </summary>
        public UploadContent GetUploadContent(string ContentIds, int LanguageId)
        {
            return m_fileTransferService.GetUploadContent(ContentIds, LanguageId);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_fileTransferService != null)
                {
                    var evtDisposedComplete = new ManualResetEvent(false);
                    // Subscribed before Dispose so that a Disposed event raised during the call is
                    // not missed; the wait below is capped at two seconds and its result ignored.
                    m_fileTransferService.Disposed += (s, e) => { evtDisposedComplete.Set(); };
                    m_fileTransferService.Dispose();
                    evtDisposedComplete.WaitOne(2000);
                }
            }
            catch (Exception ex)
            {
                // Disposal failures are logged as warnings only.
                m_logger.WarnException("Could not dispose HPUFileTransferServiceAdapter object: " + ex.Message, ex);
            }
        }
    }
}
