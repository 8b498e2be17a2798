/*
 * SOAP client for the file transfer service. Each call sends its arguments through
 * SoapHttpClientProtocol.Invoke as a wrapped document/literal message and casts the first element
 * of the returned array to its reply type. The reply classes declare the same XML namespace as the
 * requests so that the serializer can match the response elements.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace IXVEVO.CSI.InstallReportUploader.HPUFileTransferService
{
    /// <summary>
    /// Client proxy of the file transfer web service (SOAP document/literal).
    /// </summary>
    [WebServiceBinding(Name = "FileTransferServiceSoap", Namespace = FileTransferService.ServiceNamespace)]
    [DesignerCategory("code")]
    public class FileTransferService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Used by the binding, each method's action and request and response namespaces, and every
        /// reply type's XmlType, so changing it here changes them all together.
        /// </summary>
        internal const string ServiceNamespace = "http://tempuri.org/";

        public FileTransferService()
        {
            // The default endpoint, which a caller can replace by setting Url before a call.
            Url = "http://filetransfer.example/ediags/FileTransferService.asmx";
        }

        [SoapDocumentMethod(ServiceNamespace + "GetUploadContent", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UploadContent GetUploadContent(string ContentIds, int LanguageId)
        {
            // Invoke looks up the calling method by this name, so it must match the method that
            // carries the attribute, and the arguments must be in parameter order.
            object[] results = Invoke("GetUploadContent", new object[] { ContentIds, LanguageId });
            return (UploadContent)results[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetDownloadContent", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DownloadContent GetDownloadContent(string ContentIds, int LanguageId)
        {
            object[] results = Invoke("GetDownloadContent", new object[] { ContentIds, LanguageId });
            return (DownloadContent)results[0];
        }
    }

    /// <summary>
    /// Where the contents asked for are to be uploaded.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = FileTransferService.ServiceNamespace)]
    public class UploadContent
    {
        /// <summary>
        /// The serializer leaves this null when the reply has no Contents element.
        /// </summary>
        public UploadFile[] Contents;
    }

    /// <summary>
    /// The upload file name of one content.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = FileTransferService.ServiceNamespace)]
    public class UploadFile
    {
        public string UploadFilePath;
    }

    /// <summary>
    /// Where the contents asked for are to be downloaded from.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = FileTransferService.ServiceNamespace)]
    public class DownloadContent
    {
    }
}
