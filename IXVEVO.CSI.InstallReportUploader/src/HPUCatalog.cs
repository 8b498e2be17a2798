/*
 * Turns the machine's language, country and OS name into catalog queries. Callers set the three
 * properties first. Each public lookup then resolves them to numeric ids through the catalog
 * service. Those ids are used either to fetch the package list for given content types or to ask
 * the file transfer service for the upload file path of a content id. Both services are injected,
 * and Dispose disposes both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXVEVO.CSI.InstallReportUploader.HPUCCatalogService;
using IXVEVO.CSI.InstallReportUploader.HPUFileTransferService;

namespace IXVEVO.CSI.InstallReportUploader
{
    internal class HPUCatalog : IHPUCatalog, IDisposable
    {
        private static readonly NLog.Logger m_logger = NLog.LogManager.GetLogger("InstallReportUploader");

        private IHPUCCatalogService m_catalogService;
        private IHPUFileTransferService m_fileTransferService;
        
        public HPUCatalog(IHPUCCatalogService catalogService, IHPUFileTransferService fileTransferService)
        {
            m_catalogService = catalogService;
            m_fileTransferService = fileTransferService;
        }

        /// <summary>
        /// Setters are public and getters private, so callers supply the values and only this class
        /// reads them; an unset value reaches the service as null.
        /// </summary>
        public string Language { private get; set; }

        public string CountryCode { private get; set; }

        public string OS { private get; set; }

        public List<Package> GetHPUPackages(string contentTypeIds)
        {
            m_logger.Info("GetHPUPackages()");

            // Starts empty, so callers get an empty list rather than null when the ids cannot be
            // resolved or the catalog is null or holds no packages.
            var packages = new List<Package>();

            m_logger.Info("   Language: {0}", Language);
            m_logger.Info("   Country: {0}", CountryCode);
            m_logger.Info("   OS Name: {0}", OS);
            m_logger.Info("   ContentType IDs: {0}", contentTypeIds);

            SystemIdType systemIdType = GetSystemIdType(Language, CountryCode, OS);
            if (systemIdType != null)
            {
                CCatalog cCatalog = GetCCatalog(systemIdType.LanguageId, systemIdType.CountryId, systemIdType.OSId, contentTypeIds);
                if (cCatalog != null && cCatalog.Count > 0)
                {
                    m_logger.Info("GetHPUPackages(), package count = {0}", cCatalog.Count);
                    packages = cCatalog.Packages.ToList();
                }
            }

            return packages;
        }

        public string GetUploadPackageData(string contentId)
        {
            m_logger.Info("GetUploadPackageData()");

            // An empty string is the not-found result that Program checks for.
            string fileName = string.Empty;

            SystemIdType systemIdType = GetSystemIdType(Language, CountryCode, OS);
            if (systemIdType != null)
            {
                UploadContent uploadContent = GetUploadContent(contentId, systemIdType.LanguageId);
                // Only the first content entry's UploadFilePath is used; any further entries are
                // ignored.
                if (uploadContent != null && uploadContent.Contents != null && uploadContent.Contents.Length > 0)
                {
                    m_logger.Info("GetUploadPackageData(), Upload FileName: {0}", uploadContent.Contents[0].UploadFilePath);
                    fileName = uploadContent.Contents[0].UploadFilePath;
                }
                else
                    m_logger.Error("GetUploadPackageData(), UploadContent is null or empty");
            }
            else
            {
                m_logger.Error("GetUploadPackageData(), Could not get SystemIdType from web service");
            }

            m_logger.Info("GetUploadPackageData() Finished");

            return fileName;
        }


        /// <summary>
        /// Calls HPU Catalog Service Get SystemIdType
        /// </summary>
        public SystemIdType GetSystemIdType(string language, string countryCode, string os)
        {
            // The service takes OS first, so the arguments are reordered here; callers pass
            // language, country, OS.
            return m_catalogService.GetOSLanguageCountryId(os, language, countryCode);
        }

        /// <summary>
        /// Calls HPU Catalog Service Get CCatalog
        /// </summary>
        public CCatalog GetCCatalog(int language, int countryCode, int os, string contentTypeIds)
        {
            // Also reorders to OS, language, country, and passes the fixed string "0" as
            // ProductMasterOids.
            return m_catalogService.GetCatalogByOid(os, language, countryCode, "0", contentTypeIds);
        }

        /// <summary>
        /// Calls HPU File Transfer Service Upload
        /// </summary>
        public UploadContent GetUploadContent(string contentId, int languageId)
        {
            return m_fileTransferService.GetUploadContent(contentId, languageId);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Also disposes the injected services, so they must not be used after this instance is
            // disposed.
            if (m_catalogService != null)
                m_catalogService.Dispose();

            if (m_fileTransferService != null)
                m_fileTransferService.Dispose();
        }
    }
}
