/*
 * Builds the firmware image list from XML text. Each FirmwareImage element anywhere in the
 * document becomes one FirmwareImageInfo, with Model taken from its attribute and the other fields
 * from child elements. Any parse or conversion error is logged together with the full text and
 * yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using IXVEVO.WebServices.Common.Logging;
using System.Globalization;

namespace IXVEVO.WebServices.FWUpdater.FirmwareDownload
{
    public class XMLFirmwareImageInfoBuilder : IFirmwareImageInfoBuilder
    {
        private ILogger m_logger;

        public XMLFirmwareImageInfoBuilder(ILogger logger)
        {
            m_logger = logger;
        }

        public bool HasAllRequiredFields(FirmwareImageInfo info)
        {
            // Every entry is accepted, since CreateList has already replaced missing values with
            // defaults.
            return true;
        }

        public List<FirmwareImageInfo> CreateList(string fileAsString)
        {
            XDocument doc;

            // Parse the XML string from fileAsString
            try
            {
                doc = XDocument.Parse(fileAsString);

                    // ToArray runs the query inside the try, so errors raised while reading
                    // elements are caught below.
                    FirmwareImageInfo[] images = 
                    (from img in doc.Descendants("FirmwareImage")
                    select new FirmwareImageInfo
                    {
                        Model = ReadAttribute(img, "Model") ?? string.Empty,
                        Path = ReadElement(img, "Path") ?? string.Empty,
                        Name = ReadElement(img, "Name") ?? string.Empty,
                        Version = ReadElement(img, "Version") ?? string.Empty,
                        Size = int.TryParse(ReadElement(img, "Size"), out var size) ? size : 0,
                        Date = GetDateTime(ReadElement(img, "Date") ?? string.Empty),
                        MD5Hash = ReadElement(img, "MD5Hash") ?? string.Empty,
                        ProgrammingTime = int.TryParse(ReadElement(img, "ProgrammingTime"), out var programmingTime) ? programmingTime : 0
                    }).ToArray();

                return images.ToList();
            }
            catch(Exception ex)
            {
                // The whole input text is written to the log here.
                m_logger.LogEx(ex, $"Error parsing XML file. Content of file: [{fileAsString}].");
            }
            
            return new List<FirmwareImageInfo>();
        }


        private string ReadAttribute(XElement e, string name)
        {
            // Names are matched without an XML namespace, so elements or attributes that are in a
            // namespace are not found.
            var value = e.Attribute(name);
            if (value != null)
                return value.Value;

            return null;
        }

        private string ReadElement(XElement e, string name)
        {
            var value = e.Element(name);
            if (value != null)
                return value.Value;

            return null;
        }
        
        private DateTime GetDateTime(string dateString)
        {
	        // A missing or unreadable date leaves DateTime.MinValue, as in the GLF list.
	        DateTime date;
	        // Unlike the GLF builder, there is no culture-dependent fallback, so only the exact
	        // eight-digit form is accepted.
	        return DateTime.TryParseExact(dateString, "yyyyMMdd", new CultureInfo("en-US", false), DateTimeStyles.None, out date) ? date : DateTime.MinValue;
        }
    }
}
