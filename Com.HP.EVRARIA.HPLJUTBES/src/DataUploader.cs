using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace Com.HP.EVRARIA.HPLJUTBES
{
    /// <summary>
    /// Uploads a port's data files to the usage-study server.
    /// </summary>
    public interface IDataUploader
    {
        bool UploadData(string driverName, string portName, bool isNetworked, bool deleteAfterUpload, bool useTestServer);
    }

    /// <summary>
    /// An HTTP POST of one file, whose outcome lands in the response.
    /// </summary>
    public interface IHPUTWebRequest
    {
        void Post(string url, byte[] content, IHPUTWebResponse response);
    }

    /// <summary>
    /// The server's answer to an IHPUTWebRequest: its HTTP status, 0 when none came.
    /// </summary>
    public interface IHPUTWebResponse
    {
        int StatusCode { get; set; }
    }

    public class HPUTWebRequest : IHPUTWebRequest
    {
        public void Post(string url, byte[] content, IHPUTWebResponse response)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/xml";
                request.ContentLength = content.Length;
                using (Stream body = request.GetRequestStream())
                {
                    body.Write(content, 0, content.Length);
                }
                using (HttpWebResponse answer = (HttpWebResponse)request.GetResponse())
                {
                    response.StatusCode = (int)answer.StatusCode;
                }
            }
            catch (WebException e)
            {
                HttpWebResponse answer = e.Response as HttpWebResponse;
                response.StatusCode = answer != null ? (int)answer.StatusCode : 0;
                Trace.WriteLine("HPUTWebRequest: " + url + ": " + e.Message);
            }
        }
    }

    public class HPUTWebResponse : IHPUTWebResponse
    {
        public int StatusCode { get; set; }
    }

    /// <summary>
    /// Posts the port's collected usage data (&lt;port&gt;UD.xml) and its segmentation data
    /// (&lt;port&gt;SD.xml), where present, to the appSetting UsageStudyUploadURL, or
    /// UsageStudyTestUploadURL for the test server, with the driver, port, connection and file
    /// name in the query.
    /// </summary>
    public class DataUploader : IDataUploader
    {
        private readonly IHPUTWebRequest _request;
        private readonly IHPUTWebResponse _response;

        public DataUploader(IHPUTWebRequest request, IHPUTWebResponse response)
        {
            _request = request;
            _response = response;
        }

        /// <summary>
        /// True only when there was data and the server took every file. With deleteAfterUpload
        /// the uploaded usage data is removed, so it is not sent twice.
        /// </summary>
        public bool UploadData(string driverName, string portName, bool isNetworked, bool deleteAfterUpload, bool useTestServer)
        {
            string url = ConfigurationManager.AppSettings[useTestServer ? "UsageStudyTestUploadURL" : "UsageStudyUploadURL"];
            string usageFile = DataCollector.UsageDataFile(driverName, portName);
            List<string> files = new List<string>();
            foreach (string file in new[] { usageFile, Path.Combine(Path.GetDirectoryName(usageFile), portName + "SD.xml") })
            {
                if (File.Exists(file))
                {
                    files.Add(file);
                }
            }
            if (files.Count == 0)
            {
                Trace.WriteLine("DataUploader: no data for " + portName);
                return false;
            }
            foreach (string file in files)
            {
                _response.StatusCode = 0;
                _request.Post(url + "?driver=" + Uri.EscapeDataString(driverName) + "&port=" + Uri.EscapeDataString(portName) +
                    "&connection=" + (isNetworked ? "network" : "usb") + "&file=" + Uri.EscapeDataString(Path.GetFileName(file)),
                    File.ReadAllBytes(file), _response);
                if (_response.StatusCode < 200 || _response.StatusCode > 299)
                {
                    Trace.WriteLine("DataUploader: " + Path.GetFileName(file) + " not taken, status " + _response.StatusCode);
                    return false;
                }
            }
            if (deleteAfterUpload)
            {
                File.Delete(usageFile);
            }
            Trace.WriteLine("DataUploader: data of " + portName + " uploaded");
            return true;
        }
    }
}
