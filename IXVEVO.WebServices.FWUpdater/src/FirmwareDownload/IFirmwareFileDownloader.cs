using System;
using IXVEVO.WebServices.Common.Tools;

namespace IXVEVO.WebServices.FWUpdater.FirmwareDownload
{
    /// <summary>
    /// Contract for fetching a firmware file either asynchronously, with progress, failure and
    /// completion events, or synchronously as a string.
    /// </summary>
    public interface IFirmwareFileDownloader
    {
        /// <summary>Fires as the download progesses (0-100%).</summary>
        event EventHandler<EventArgs<int, int>> DownloadProgressChange;

        /// <summary>Fires if the file download (for whatever reason) failed.</summary>
        /// <remarks>Sole parameter is the Uri of the failure.</remarks>
        event EventHandler<EventArgs<string>> DownloadFailure;

        /// <summary>Fires when the download has completed: parameter is a byte[] destination buffer.</summary>
        event EventHandler<EventArgs<byte[]>> DownloadComplete;


        /// <summary>Starts downloading a firmware file from an Uri passed in. 
        /// Firmware file should be in either UTF-8 or UTF-16</summary>
        /// <param name="uri">The Uri of the file to download (like HTTP).</param>
        void StartFileDownloadAsych(Uri uri);

        /// <summary>Cancels a download (roughly as in as soon as possible).</summary>
        void Cancel();

        ///<summary>Gets the file at Uri synchronously as a string.</summary>
        string DownloadStringSynch(Uri uri);
    }
}
