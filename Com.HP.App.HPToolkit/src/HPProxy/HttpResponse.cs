using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace Com.HP.App.HPToolkit.HPProxy
{
    /// <summary>
    /// HTTP RESPONSE object that packages all info from the response.
    /// All the parsing is kept inside so that cast exceptions dont have to be
    /// propagated throughout the code.
    /// </summary>
    public class HttpResponse
    {
        /// <summary>
        /// Keys are header names upper-cased with the current culture. The field stays null when
        /// the response-code-only constructor is used, and HeaderValues and GetHeaderValue then
        /// throw NullReferenceException.
        /// </summary>
        protected Hashtable _headers;
        /// <summary>
        /// Constructor for a response, with only the response code.
        /// </summary>
        /// <param name="responseCode">the response code string for this message. eg. HTTP/1.1 401 Unauthorized</param>

        public HttpResponse(string responseCode)
        {
            // The whole status line is stored as ResponseCode; ResponseVersion and
            // ResponseCodeMessage stay null.
            ResponseCode = responseCode;
        }

        /// <summary>
        /// Constructor for a response, with headers
        /// </summary>
        /// <param name="headers">the entire response header in a string array for parsing</param>
        public HttpResponse(string[] headers)
        {
            _headers = new Hashtable();
            AddHeaders(headers);

        }

        /// <summary>
        /// Constructor for a response that has both headers and payload
        /// </summary>
        /// <param name="headers">the entire response header in a string array for parsing</param>
        /// <param name="responseData">the response data in byte array form</param>

        public HttpResponse(string[] headers, byte[] responseData)
        {
            _headers = new Hashtable();
            ResponseData = responseData;
            AddHeaders(headers);

        }

        /// <summary>
        /// headers[0] must be the status line with at least two space-separated tokens, or indexing
        /// throws. "HTTP/1.1 401 Unauthorized" gives version "HTTP/1.1", code "401", message
        /// "Unauthorized"; the message is the rest of the line, so "HTTP/1.1 404 Not Found" gives
        /// "Not Found".
        /// </summary>
        private void AddHeaders(string[] headers)
        {
            string responseHeader = headers[0];
            string[] respNums = responseHeader.Split(new[] { ' ' }, 3);
            ResponseVersion = respNums[0];
            ResponseCode = respNums[1];
            if (respNums.Length > 2)
                ResponseCodeMessage = respNums[2];

            for (int i = 1; i < headers.Length; i++)
            {
                // Splits at the first colon only, so "X: a:b" gives key "X" and value "a:b".
                int sepIndex = headers[i].IndexOf(':');
                string key = String.Empty;
                string value = String.Empty;
                if (sepIndex != -1)
                {
                    // The value is trimmed but the key is not, so "Name : v" is stored under "NAME
                    // ".
                    key = headers[i].Substring(0, sepIndex).ToUpper();
                    value = headers[i].Substring(sepIndex + 1).Trim();
                }
                else
                {
                    // A line without a colon is stored as a key, not upper-cased, with an empty
                    // value.
                    key = headers[i];
                }
                // Blank lines are skipped. A repeated header overwrites the earlier one, so the
                // last occurrence wins.
                if (!key.Equals(String.Empty))
                    _headers[key] = value;

            }
        }

        /// <summary>
        /// Returns the list of all headers in an ICollection of Key: Value Pairs
        /// </summary>
        public Hashtable Headers { get { return _headers; } }

        /// <summary>
        /// Returns a list of the values for the headers
        /// </summary>
        public ICollection HeaderValues
        {
            get
            {
                return _headers.Values;
            }
        }

        /// <summary>
        /// The values of a specific header are returned
        /// </summary>
        /// <param name="key">the Header Key</param>
        /// <returns></returns>
        public string GetHeaderValue(string key)
        {
            // The key must match the stored upper-cased spelling exactly; a missing key gives
            // null.
            return (string)_headers[key];
        }


        /// <summary>
        /// The HTTP response version
        /// </summary>
        public string ResponseVersion { get; private set; }
        /// <summary>
        /// The response code (ex. 200, 401, etc)
        /// </summary>
        public string ResponseCode { get; private set; }
        /// <summary>
        /// The response code message body at the end of a response code
        /// </summary>
        public string ResponseCodeMessage { get; private set; }
        /// <summary>
        /// The Response Location Header ("Location")
        /// </summary>
        public string ResponseLocation
        {
            get
            {
                //Header keys are upper-cased with the current culture, so under a Turkish culture
                //'Location' becomes 'LOCATİON' and the key has to match that spelling.
                string EnglishLocationKey = "LOCATION";
                string TurkishLocationKey = "LOCATİON";
                
                //get the installed language code
                string currentCulture = System.Globalization.CultureInfo.CurrentCulture.Name;

                string newLocationKey;
                // The culture checked here must be the one that was current when AddHeaders ran.
                // If it changed in between, the lookup misses and returns null.
                if (currentCulture.ToLower().StartsWith("tr"))
                {
                    newLocationKey = TurkishLocationKey;
                }
                else
                {
                    newLocationKey = EnglishLocationKey;
                }
                
                //return value based on selected key
                return GetHeaderValue(newLocationKey);
            }
        }
        /// <summary>
        /// Response data in a byte array 
        /// </summary>
        public byte[] ResponseData { get; private set; }
        /// <summary>
        /// Response data in a string format if the content is string, etc.
        /// </summary>
        public string ResponseStringData
        {
            get
            {
                // Always decoded as UTF-8, whatever charset the headers declare.
                if (ResponseData != null)
                    return Encoding.UTF8.GetString(ResponseData);
                else
                    return null;
            }
        }
    }
}
