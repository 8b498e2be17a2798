using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace IXVEVO.CSI.InstallReportUploader.HPUCCatalogService
{
    /// <summary>
    /// Client proxy of the catalog web service (SOAP document/literal).
    /// </summary>
    [WebServiceBinding(Name = "CCatalogServiceSoap", Namespace = CCatalogService.ServiceNamespace)]
    [DesignerCategory("code")]
    public class CCatalogService : SoapHttpClientProtocol
    {
        internal const string ServiceNamespace = "http://tempuri.org/";

        public CCatalogService()
        {
            Url = "http://catalog.example/ediags/CatalogService.asmx";
        }

        [SoapDocumentMethod(ServiceNamespace + "GetOSLanguageCountryId", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SystemIdType GetOSLanguageCountryId(string OS, string Language, string Country)
        {
            object[] results = Invoke("GetOSLanguageCountryId", new object[] { OS, Language, Country });
            return (SystemIdType)results[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetCatalogByOid", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CCatalog GetCatalogByOid(int OS, int Language, int Country, string ProductMasterOids, string ContentTypes)
        {
            object[] results = Invoke("GetCatalogByOid", new object[] { OS, Language, Country, ProductMasterOids, ContentTypes });
            return (CCatalog)results[0];
        }
    }

    /// <summary>
    /// The service's numeric IDs of an OS, language and country.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = CCatalogService.ServiceNamespace)]
    public class SystemIdType
    {
        public int LanguageId;
        public int CountryId;
        public int OSId;
    }

    /// <summary>
    /// A catalog: the packages of the content types asked for.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = CCatalogService.ServiceNamespace)]
    public class CCatalog
    {
        public int Count;
        public Package[] Packages;
    }

    /// <summary>
    /// One package of the catalog.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = CCatalogService.ServiceNamespace)]
    public class Package
    {
        public string Id;
        public Rule Rule;
        public Content Content;
    }

    /// <summary>
    /// The rule of a package: its rule XML, encoded.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = CCatalogService.ServiceNamespace)]
    public class Rule
    {
        public string RuleScript;
    }

    /// <summary>
    /// The content a package stands for.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = CCatalogService.ServiceNamespace)]
    public class Content
    {
        public string ContentId;
        public string ContentTitle;
    }
}
