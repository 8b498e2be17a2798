using System.Collections.Generic;

using IXVEVO.CommonTools.CSI;

namespace IXVEVO.PDUObjects.CSI
{
    /// <summary>
    /// Contract for adding driver packages to the Windows driver store and removing them. Both
    /// members report their outcome as a ReturnStatusType rather than by throwing, so callers
    /// should check the returned status after every call.
    /// </summary>
    public interface IDifxHandler
    {
        /// <summary>
        /// The driver pre-install function registers a new driver package with the Windows
        /// driver store.
        /// </summary>
        /// <param name="infFileName">Specifies the name of the INF file for the driver package to be pre-installed.</param>
        /// <param name="isPrinterDriver">Indicates whether the INF file pointed to by infFileName is for a printer driver.</param>
        /// <returns>Returns a status response.</returns>
        ReturnStatusType DriverPackagePreInstall(string infFileName, bool isPrinterDriver);

        /// <summary>
        /// The driver uninstall function performs a deep uninstall of the passed in INF files.
        /// </summary>
        /// <param name="infFileNames">Specifies the INF files for the driver packages to be uninstalled.</param>
        /// <returns>Returns a status response.</returns>
        ReturnStatusType DriverPackageUninstall(List<string> infFileNames);
    }
}
