using System.Collections.Generic;

namespace IXVEVO.WebServices.FWUpdater.FirmwareDownload
{
    /// <summary>
    /// Interface for objects that know how to make FirmwareImageInfo object from a file. 
    /// Used by FirmwareLibraryFileDownloader.
    /// </summary>
    public interface IFirmwareImageInfoBuilder
    {
        /// <summary>
        /// Determines if a FirmwareImageInfo instance contains the minimum required properties to be used.
        /// </summary>
        /// <param name="info">FirmwareImageInfo instance to test for validity for current context.</param>
        /// <returns>TRUE if all required properties are filled in, FALSE otherwise.</returns>
        bool HasAllRequiredFields(FirmwareImageInfo info);

        /// <summary>
        /// Creates a list of FirmwareImageInfos from anything the file (.cfg/json/ini/whatever) holds.
        /// </summary>
        /// <param name="fileAsString">The file represented as a string.</param>
        /// <returns>A list of FirmwareImageInfos representing models and model prerequisites)</returns>
        List<FirmwareImageInfo> CreateList(string fileAsString);
    }
}
