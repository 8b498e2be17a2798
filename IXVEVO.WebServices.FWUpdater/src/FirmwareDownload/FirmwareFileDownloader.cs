/*
 * Downloads firmware files over HTTP and reports the outcome through three events: progress,
 * failure and completion. StartFileDownloadAsych first probes the URI with a blocking request,
 * then starts a WebClient download. The WebClient's progress and completion callbacks are turned
 * into DownloadProgressChange, DownloadFailure or DownloadComplete. The client is kept in a field
 * so Cancel can stop the download in flight, which means Cancel needs an earlier start.
 * DownloadStringSynch is a separate blocking path that returns a text file, or null when the
 * download fails.
 */
using System;
using System.IO;
using System.Net;
using IXVEVO.WebServices.Common.Logging;
using IXVEVO.WebServices.Common.Tools;

namespace IXVEVO.WebServices.FWUpdater.FirmwareDownload
{
    public class FirmwareFileDownloader : IFirmwareFileDownloader
    {        
        private readonly ILogger m_logger;

        /// <summary>
        /// Set by each StartFileDownloadAsych call and kept afterwards, so Cancel acts on the most
        /// recently started client.
        /// </summary>
        private WebClient m_webClient = null;

        /// <summary>
        /// Last percentage passed to DownloadProgressChange; reset to -1 before each download so
        /// the first callback, even at 0 percent, raises the event.
        /// </summary>
        private int m_lastPercentageComplete;

        /// <summary>
        /// Provide publically accessible events to coordinate between the downloader
        /// and the UI.
        /// </summary>
        public event EventHandler<IXVEVO.WebServices.Common.Tools.EventArgs<int, int>> DownloadProgressChange;
        public event EventHandler<IXVEVO.WebServices.Common.Tools.EventArgs<string>> DownloadFailure;
        public event EventHandler<IXVEVO.WebServices.Common.Tools.EventArgs<byte[]>> DownloadComplete;

        public FirmwareFileDownloader(ILogger logger)
        {
            m_logger = logger;

            // A logging handler is subscribed to each event here, so none of the events is null
            // and the raising code can call them without a null check.
            this.DownloadProgressChange += (s, e) =>
                                           {
                                               // Value2 is the percentage, so only multiples of ten
                                               // such as 0, 10 and 20 are logged; Value1 carries
                                               // the total byte count.
                                               if (e.Value2 % 10 == 0)
                                               {
                                                   m_logger.Log("Raised DownloadProgressChange " + e.Value2);
                                               }
                                           };
            this.DownloadFailure += (s, e) =>
                                           {
                                               m_logger.Log("Raised DownloadFailure");
                                           };
            this.DownloadComplete += (s, e) =>
                                           {
                                               m_logger.Log("Raised DownloadComplete");
                                           };
        }

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // BytesReceived is held as a double so the division keeps its fraction: 512 of
                // 2048 bytes gives 0.25, which becomes 25.
                Double bytesReceived = e.BytesReceived;
                int bytesToReceive = (int)e.TotalBytesToReceive;
                int percentage = (int)((bytesReceived / bytesToReceive) * 100);

                // WebClient reports progress many times per percent, so the event is raised only
                // when the whole-number percentage changes.
                if(percentage != m_lastPercentageComplete)
                {
                    m_lastPercentageComplete = percentage;
                    DownloadProgressChange(this, new IXVEVO.WebServices.Common.Tools.EventArgs<int, int>(bytesToReceive, percentage));
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by subscribers of DownloadProgressChange end up here and are
                // only logged.
                m_logger.LogEx(ex, "Exception downloading FW file from web");
            }
        }

        private void DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // A failed download raises DownloadFailure with the error message and returns, so
                // DownloadComplete is raised only when Error is null.
                if(e.Error != null)
                {
                    DownloadFailure(this, new IXVEVO.WebServices.Common.Tools.EventArgs<string>(e.Error.Message));
                    return;
                }

               DownloadComplete(this, new IXVEVO.WebServices.Common.Tools.EventArgs<byte[]>(e.Result));
            }
            catch (Exception ex)
            {
                m_logger.LogEx(ex, "Exception downloading FW file from web");
            }
        }

        private bool DoesFileExist(Uri uri)
        {
            WebRequest request = WebRequest.Create(uri);
            // The timeout is in milliseconds, so the probe waits at most 15 seconds for a
            // response.
            request.Timeout = 15000;
            
            try
            {
                // The response is only opened and closed. Any exception, such as an HTTP error
                // status surfaced as a WebException, counts as the file not existing.
                WebResponse response = request.GetResponse();
                response.Close();
            }
            catch (Exception e)
            {
                m_logger.LogEx(e, string.Format("Unable to access file [{0}].", uri.AbsoluteUri));
                return false;
            }

            return true;

        }

         public void StartFileDownloadAsych(Uri uri)
        {
            m_logger.Log(string.Format("Starting download of file [{0}].", uri.AbsoluteUri));

            // This probe blocks the caller before the asynchronous part starts; when it fails,
            // DownloadFailure is raised and no WebClient is created.
            if (!DoesFileExist(uri))
            {
                DownloadFailure(this, new IXVEVO.WebServices.Common.Tools.EventArgs<string>("File does not exist."));
                return;
            }

            try
            {
                // A new client is made for each download, and the handlers are attached before
                // DownloadDataAsync so that no callback is missed.
                m_webClient = new WebClient();
                m_lastPercentageComplete = -1;
                m_webClient.DownloadProgressChanged += DownloadProgressChanged;
                m_webClient.DownloadDataCompleted += DownloadDataCompleted;

                m_webClient.DownloadDataAsync(uri);

                m_logger.Log("Download started.");
            }
            catch (Exception ex)
            {
                // A start failure is reported through the same DownloadFailure event, using this
                // fixed message rather than the exception text.
                string errorMessage = "DownloadDataAsynch failure.";
                m_logger.LogEx(ex, errorMessage);
                DownloadFailure(this, new IXVEVO.WebServices.Common.Tools.EventArgs<string>(errorMessage));
            }
        }

        public void Cancel()
        {
            // m_webClient stays null until a download has been started, so before then there is
            // nothing to cancel.
            if(m_webClient == null)
            {
                m_logger.LogErr("m_webClient is null. Cannot serve Cancel request.");
                return;
            }

            // CancelAsync only requests cancellation; the outcome arrives later through
            // DownloadDataCompleted.
            m_webClient.CancelAsync();
            m_logger.Log("Cancel started.");
        }


        /// <summary>
        /// The method DownloadStringSynch of the FirmwareDownloader class retrieves a string from a specified URL.
        /// </summary>
        public string DownloadStringSynch(Uri uri)
        {
            m_logger.Log(string.Format("Starting download of file [{0}].", uri.AbsoluteUri));
            string fileAsString = null;
            using (WebClient webClient = new WebClient())
            {
                try
                {
                    // The lower-case text eprintfw in the URL is rewritten as ePrintFW before the
                    // request, while the log lines keep the URI as it was passed in.
                    fileAsString = webClient.DownloadString(uri.AbsoluteUri.Replace("eprintfw","ePrintFW"));
                    m_logger.Log(string.Format("Finished download of file location [{0}].", uri.AbsoluteUri));
                }
                catch (Exception e)
                {
                    m_logger.LogEx(e, string.Format("Error downloading string from URL [{0}].", uri.AbsoluteUri));
                    // Any download error is logged and turned into a null result, so callers must
                    // check for null.
                    return null;
                }
            }
            return fileAsString;
        }

        private string ExtractImageFilenameFromUri(Uri imageUri)
        {
            // Segments splits the path into pieces that each end at a slash, so /fw/a.bin gives /,
            // fw/ and a.bin, and the last one, a.bin, is returned; a URI with no segments is
            // logged and rejected with ArgumentException.
            if (imageUri.Segments.Length < 1)
            {
                m_logger.Log(string.Format("Invalid imageUri: {0}", imageUri.AbsoluteUri));
                throw new ArgumentException(string.Format("Invalid imageUri: {0}", imageUri.AbsoluteUri), "imageUri");
            }

            return imageUri.Segments[imageUri.Segments.Length - 1];
        }
    }
}
