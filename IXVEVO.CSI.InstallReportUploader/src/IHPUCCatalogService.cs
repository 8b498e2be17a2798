using System;
using IXVEVO.CSI.InstallReportUploader.HPUCCatalogService;

namespace IXVEVO.CSI.InstallReportUploader
{
    /// <summary>
    /// The catalog web service as the uploader calls it.
    /// </summary>
    public interface IHPUCCatalogService : IDisposable
    {
        SystemIdType GetOSLanguageCountryId(string OS, string Language, string Country);

        CCatalog GetCatalogByOid(int OS, int Language, int Country, string ProductMasterOids, string ContentTypes);
    }

    /// <summary>
    /// The file transfer web service as the uploader calls it.
    /// </summary>
    public interface IHPUFileTransferService : IDisposable
    {
        HPUFileTransferService.UploadContent GetUploadContent(string ContentIds, int LanguageId);

        HPUFileTransferService.DownloadContent GetDownloadContent(string ContentIds, int LanguageId);
    }

    /// <summary>
    /// The package catalog built on both services.
    /// </summary>
    public interface IHPUCatalog
    {
    }
}
