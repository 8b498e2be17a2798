/*
 * Finds the upload file name for a product in two catalog passes. Initialize reads the OS product
 * name from the registry and builds an HPUCatalog from it and the current UI culture's language
 * and country. GetUploadFileName lists packages of content type 23001 and decodes each package's
 * rule script into WebInstallUpdate XML. When its product name matches, it lists packages of
 * content type 6600 and asks for the upload path of the first one whose content title equals the
 * matched package id. The ForEach callbacks report through m_fileName, m_productContentId and
 * m_bFoundFileName, and GetUploadFileName resets the first two of these at the start of each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using IXVEVO.CSI.InstallReportUploader.HPUCCatalogService;
using Microsoft.Win32;

namespace IXVEVO.CSI.InstallReportUploader
{
    internal class PackageDiscovery
    {
        private static readonly NLog.Logger m_logger = NLog.LogManager.GetLogger("InstallReportUploader");

        /// <summary>
        /// Captured once, from the thread that first uses the class. Example: culture "en-US"
        /// yields language "en" and country "US".
        /// </summary>
        private static readonly CultureInfo m_culture = Thread.CurrentThread.CurrentUICulture;
        private static readonly RegionInfo m_regionInfo = new RegionInfo(m_culture.Name);

        private readonly string m_languageCode = m_culture.TwoLetterISOLanguageName;
        private readonly string m_countryCode = m_regionInfo.TwoLetterISORegionName;

        private string m_osName = string.Empty;

        private HPUCatalog m_hpuCatalog;

        private const string m_webInstallContentId = "23001";
        private const string m_allPackagesContentId = "6600";
        
        private string m_productContentId = string.Empty;
        private string m_fileName = string.Empty;

        private bool m_bFoundFileName;
        
        public void Initialize(IHPUCCatalogService catService, IHPUFileTransferService fileService)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion"))
            {
                if (key != null)
                {
                    // Stays empty if the key is missing, and becomes null if the value is missing.
                    m_osName = (string)key.GetValue("ProductName");
                }
            }

            m_hpuCatalog = new HPUCatalog(catService, fileService)
                               {
                                   CountryCode = m_countryCode
                                   ,Language = m_languageCode
                                   ,OS = m_osName
                               };
        }

        public string GetUploadFileName(string productName)
        {
            m_fileName = string.Empty;
            m_bFoundFileName = false;

            // Get the HPU packages first and find product content Id
            List<Package> hpuPackages = m_hpuCatalog.GetHPUPackages(m_webInstallContentId);
            if (PackagesAvailable(hpuPackages))
            {
                // Every package is examined; after the first file name is found, later matching
                // products still trigger a second catalog fetch but cannot change the result,
                // because CheckForPackageId returns early.
                hpuPackages.ForEach(package => CheckForProduct(package, productName));
                if (m_fileName.Equals(string.Empty))
                    m_logger.Error("No matching packages found");
            }
            else
                m_logger.Error("No packages found");

            return m_fileName;
        }

        private void CheckForProduct(Package package, string productName)
        {
            if (!IsRuleScriptValid(package))
                return;

            string ruleScript = DecodeHpuRuleScript(package.Rule.RuleScript);

            WebInstallUpdate webInstallUpdate;
            if (IsPackageForCurrentProduct(productName, ruleScript, out webInstallUpdate))
            {
                m_productContentId = package.Id;

                // Get all HPU packages and find the matching upload FileName
                List<Package> hpuPackages = m_hpuCatalog.GetHPUPackages(m_allPackagesContentId);
                if (PackagesAvailable(hpuPackages))
                {
                    hpuPackages.ForEach(package2 => CheckForPackageId(package2, m_productContentId));
                }
            }
        }

        private void CheckForPackageId(Package package, string productContentId)
        {
            if (m_bFoundFileName) return;
            // Links the two passes: a package in the second list matches when its content title
            // equals the id of the product package found in the first.
            if (!package.Content.ContentTitle.Equals(productContentId)) return;

            m_logger.Info("Found a match for '{0}'", productContentId);
            m_fileName = m_hpuCatalog.GetUploadPackageData(package.Content.ContentId);
            m_bFoundFileName = true;
        }

        /// <summary>
        /// Each group of four characters becomes three: each character's position in the
        /// 64-character alphabet supplies six bits, and the 24 bits are split into three 8-bit
        /// values. Example: positions 19, 22, 5, 46 give (19&lt;&lt;2)|(22&gt;&gt;4)=77,
        /// ((22&amp;15)&lt;&lt;4)|(5&gt;&gt;2)=97 and ((5&amp;3)&lt;&lt;6)|46=110. The input length
        /// must be a multiple of four.
        /// </summary>
        private static string DecodeHpuRuleScript(string ruleScript)
        {
            const string HPUbase64Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnopqrstuvwxyz!.";

            string decodedString = null;
            char[] encodedChars = ruleScript.ToCharArray();

            for (int i = 0; i < ruleScript.Length; i += 4)
            {
                int value = HPUbase64Alphabet.IndexOf(encodedChars[i]) << 2;
                value |= (HPUbase64Alphabet.IndexOf(encodedChars[i + 1]) & 0x30) >> 4;
                decodedString += (char)value;

                value = (HPUbase64Alphabet.IndexOf(encodedChars[i + 1]) & 0xf) << 4;
                value |= (HPUbase64Alphabet.IndexOf(encodedChars[i + 2]) & 60) >> 2;
                decodedString += (char)value;

                value = (HPUbase64Alphabet.IndexOf(encodedChars[i + 2]) & 3) << 6;
                value |= HPUbase64Alphabet.IndexOf(encodedChars[i + 3]);
                decodedString += (char)value;
            }

            return decodedString;
        }

        private static bool PackagesAvailable(ICollection hpuPackages)
        {
            return hpuPackages != null && hpuPackages.Count > 0;
        }

        private static bool IsRuleScriptValid(Package package)
        {
            return package.Rule != null && !(string.IsNullOrEmpty(package.Rule.RuleScript));
        }

        private static bool IsPackageForCurrentProduct(string productName, string ruleScript, out WebInstallUpdate webInstallUpdate)
        {
            bool bIsPackageForCurrentProduct = false;

            webInstallUpdate = null;

            try
            {
                var mem = new MemoryStream(Encoding.UTF8.GetBytes(ruleScript));
                var xmlSerializer = new XmlSerializer(typeof(WebInstallUpdate));
                // DTDs are ignored and no resolver is set, so the XML pulls in no external
                // resources.
                var xmlReader = XmlReader.Create(mem, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });
                webInstallUpdate = (WebInstallUpdate)xmlSerializer.Deserialize(xmlReader);

                // Only the XML side is lowercased, so productName must already be lowercase;
                // Program passes a value that ParseCmdLine has lowercased. Example: "IXVEVO X" in
                // the XML matches "ixvevo x".
                if (webInstallUpdate.ProductName.ToLowerInvariant().Equals(productName))
                {
                    m_logger.Info("IsPackageForCurrentProduct(), rule XML file parsed and serialized for {0}", productName);
                    bIsPackageForCurrentProduct = true;
                }
            }
            catch (Exception ex)
            {
                // Malformed XML or a missing ProductName ends here and counts as no match.
                m_logger.ErrorException("IsPackageForCurrentProduct(), problem with rule XML file", ex);
            }

            return bIsPackageForCurrentProduct;
        }
    }
}
