/*
 * Holds the description of one firmware image, as filled in by the GLF and XML list builders.
 */
using System;

namespace IXVEVO.WebServices.FWUpdater.FirmwareDownload
{
    /// <summary>
    /// Information that describes a new FW release.
    /// </summary>
    public class FirmwareImageInfo
    {
        public FirmwareImageInfo()
        {
            // Empty strings, Size 0 and Date MinValue are the values
            // GLFFirmwareImageInfoBuilder.HasAllRequiredFields treats as missing.
            Model = string.Empty;
            Path = string.Empty;
            Name = string.Empty;
            Version = string.Empty;
            Size = 0;
            Date = DateTime.MinValue;
            MD5Hash = string.Empty;
            // The GLF builder never sets this, so it keeps this default there; the XML builder
            // replaces it.
            ProgrammingTime = 100;
        }

        public string Model { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public int Size { get; set; }
        public DateTime Date { get; set; }
        public string MD5Hash { get; set; }
        public int ProgrammingTime { get; set; }
    }
}
