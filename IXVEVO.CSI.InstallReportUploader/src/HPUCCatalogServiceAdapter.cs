/*
 * Adapts the catalog web-service proxy to IHPUCCatalogService and forwards both lookups unchanged.
 * The endpoint is taken from the proxy's built-in URL first. The constructor then reads the
 * CatalogServiceURL value from the HKLM web-services key. Any non-empty URL later passed to
 * Initialize comes last, and the last one set wins. Dispose waits briefly for the proxy to report
 * its disposal.
 */
using System;
using System.Threading;
using IXVEVO.CSI.InstallReportUploader.HPUCCatalogService;
using Microsoft.Win32;

namespace IXVEVO.CSI.InstallReportUploader
{
    public class HPUCCatalogServiceAdapter : IHPUCCatalogService, IDisposable
    {
        readonly CCatalogService m_catalogService;
        private static readonly NLog.Logger m_logger = NLog.LogManager.GetLogger("InstallReportUploader");

        public HPUCCatalogServiceAdapter()
        {
            m_catalogService = new CCatalogService();

            try
            {
                const string regKey = @"Software\Velvito-Calmelix\HPUWebServices";

                using (var key = Registry.LocalMachine.OpenSubKey(regKey))
                {
                    if (key != null)
                    {
                        var urlReg = (string)key.GetValue("CatalogServiceURL");
                        if (!string.IsNullOrEmpty(urlReg))
                        {
                            m_catalogService.Url = urlReg;
                            m_logger.Info("Using catalog service URL in registry: {0}", urlReg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Registry failures are only logged, and the adapter stays usable with whatever
                // URL the proxy already had.
                m_logger.ErrorException("HPUCCatalogServiceAdapter exception", ex);
            }
        }

        /// <summary>
        /// Initialize catalog service adapter
        /// </summary>
        /// <param name="url">The catalog service url</param>
        public void Initialize(string url)
        {
            // A null or empty URL leaves the current endpoint unchanged.
            if (url != null && url != string.Empty)
            {
                m_catalogService.Url = url;
                m_logger.Info("Using catalog service URL from parameter: {0}", url);
            }
        }

        public SystemIdType GetOSLanguageCountryId(string OS, string Language, string Country)
        {
            return m_catalogService.GetOSLanguageCountryId(OS, Language, Country);
        }

        public CCatalog GetCatalogByOid(int OS, int Language, int Country, string ProductMasterOids, string ContentTypes)
        {
            return m_catalogService.GetCatalogByOid(OS, Language, Country, ProductMasterOids, ContentTypes);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_catalogService != null)
                {
                    var evtDisposedComplete = new ManualResetEvent(false);
                    // The handler is attached before Dispose, so a Disposed event raised during
                    // that call still signals the wait.
                    m_catalogService.Disposed += (s, e) => { evtDisposedComplete.Set(); };
                    m_catalogService.Dispose();
                    // The wait is capped at 2000 ms; on timeout WaitOne returns false, which is
                    // ignored.
                    evtDisposedComplete.WaitOne(2000);
                    evtDisposedComplete.Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from disposal are logged as warnings and not rethrown.
                m_logger.WarnException("Could not dispose HPUCCatalogServiceAdapter object: " + ex.Message, ex);
            }
        }
    }
}
