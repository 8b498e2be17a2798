using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace Com.HP.App.HPToolkit.HPProxy
{
    /// <summary>
    /// HttpRequest represents the OutputMessage that contains
    /// a Http Request.
    /// </summary>
    public class HttpRequest
    {
        #region HttpRequest Constructors

        /// <summary>
        /// A normal HttpRequest Constructor.
        /// </summary>
        protected HttpRequest()
        {
            // Every other constructor chains here, so the header table exists before any header is
            // added; a subclass using the protected constructor must set Url itself, since nothing
            // else assigns it.
            _headerTable = new Hashtable();
        }

        /// <summary>
        /// Constructor to open a non-secured socket.
        /// </summary>
        /// <param name="url">The request url e.g. /PRODSYS/cgi-bin/Home</param>
        public HttpRequest(string url)
            : this(url, MethodFilter.Get, ProtocolFilter.Http1_1)
        {
        }

        /// <summary>
        ///  Constructor to open a non-secured socket with the specified MethodFilter.
        /// </summary>
        /// <param name="url">The request url e.g. /PRODSYS/cgi-bin/Home</param>
        /// <param name="method"> The MethodFilter can be: HttpRequest.MethodFilter.Head, HttpRequest.MethodFilter.Get, 
        /// HttpRequest.MethodFilter.Post, HttpRequest.MethodFilter.Put, HttpRequest.MethodFilter.Delete</param>
        public HttpRequest(string url, MethodFilter method)
            : this(url, method, ProtocolFilter.Http1_1)
        {
        }

        /// <summary>
        /// Constructor to open a non-secured socket, it will also add a body the the request.
        /// </summary>
        /// <param name="url">The request url e.g. /PRODSYS/cgi-bin/Home</param>
        /// <param name="elements">If multiple body elements a to be added to the request. 
        /// Use the name to identify key and the value to identify the body's element value.</param>
        /// <param name="encodeBodyValues">If true will encode the values, if false otherwise.</param>
        public HttpRequest(string url, NameValueCollection elements, bool encodeBodyValues) 
            : this(url, MethodFilter.Post, ProtocolFilter.Http1_1)
        {
            // Runs after the chained constructor has set Post, so the body is built for a POST
            // request; a null collection throws when its Count is read.
            ProcessBody(elements, encodeBodyValues);
        }


        /// <summary>
        /// Constructor to open a non-secured socket, it will also add a body the the request. 
        /// Body elements will not be encoded.
        /// </summary>
        /// <param name="url">The request url e.g. /PRODSYS/cgi-bin/Home</param>
        /// <param name="body">Body body should follow the format:
        /// element1=value1&amp;element2=value2&amp;element3=value3</param>
        public HttpRequest(string url, string body)
            : this(url, MethodFilter.Post, ProtocolFilter.Http1_1)
        {
            // The body is stored exactly as given, with no encoding or check of the name=value
            // format.
            Body = body;
        }

        /// <summary>
        /// Constructor to open a non-secured socket.
        /// </summary>
        /// <param name="url">The request url e.g. /PRODSYS/cgi-bin/Home</param>
        /// <param name="method"> The MethodFilter can be: HttpRequest.MethodFilter.Head, HttpRequest.MethodFilter.Get, 
        /// HttpRequest.MethodFilter.Post, HttpRequest.MethodFilter.Put, HttpRequest.MethodFilter.Delete</param>
        /// <param name="protocolVersion">The protocol Version can be HttpRequest.ProtocolFilter.Http1_0 or HttpRequest.ProtocolFilter.Http1_1.</param>
        public HttpRequest(string url, MethodFilter method, ProtocolFilter protocolVersion)
            : this()
        {
            Url = url;
            Method = method;
            ProtocolVersion = protocolVersion;
        }

        #endregion

        #region public enumerator

        /// <summary>
        /// The protocol version, http1.1 is recommended.
        /// </summary>
        public enum ProtocolFilter
        {
            Http1_0,
            Http1_1
        }

        /// <summary>
        /// The type of method that will be requested from the server
        /// </summary>
        public enum MethodFilter
        {
            Head,
            Get,
            Post,
            Put,
            Delete
        }

        #endregion

        #region public getters

        /// <summary>
        /// GETS or SETS the Method contained in the Http request
        /// </summary>
        public MethodFilter Method
        {
            get { return _method; }

            set { _method = value; }
        }

        /// <summary>
        /// GETS or SETS the Url contained in the Http request
        /// </summary>
        public string Url
        {
            get { return _url; }

            set {
                // Null is refused here, so a request line always has a path; an empty string is
                // still accepted.
                if (value == null)
                {
                    throw new NullReferenceException("Cannot assign null to the Url Property");
                }
                _url = value; 
            }
        }

        /// <summary>
        /// GETS or SETS the version of the HTTP protocol
        /// </summary>
        public ProtocolFilter ProtocolVersion
        {
            get { return _protocolVersion; }

            set { _protocolVersion = value; }
        }

        /// <summary>
        /// GETS or SETS The amount of time to wait reading from the end point,
        /// to release system resources.
        /// </summary>
        public int ConnectionTimeout { 
            get;
            set;
        }

        /// <summary>
        /// True, if the last assigned username was null,
        /// false otherwise.
        /// </summary>
        public bool UsernameSet { 
            get; 
            private set; 
        }

        /// <summary>
        /// True, if the last assigned password was null,
        /// false otherwise.
        /// </summary>
        public bool PasswordSet { 
            get; 
            private set; 
        }

        /// <summary>
        /// SET the username for basic authentication
        /// </summary>
        public string Username
        {
            set 
            {
                _username = value;
                // The flag is true when the value is null and false otherwise, the reverse of what
                // the name suggests; callers reading it must allow for that.
                UsernameSet = _username == null;
            }
        }

        /// <summary>
        /// SET the password for basic authentication
        /// </summary>
        public string Password
        {
            set 
            {
                _password = value;
                // Same inverted rule as UsernameSet: true only after null is assigned.
                PasswordSet = _password == null;
            }
        }

        /// <summary>
        /// Gets or sets the host's IP Address
        /// </summary>
        public string HostIPAddress
        {
            get { return _hostIPAddress; }
            set { _hostIPAddress = value; }
        }

        /// <summary>
        /// GETS The string of the HTTP Request
        /// </summary>
        public string Request
        {
            get
            {
                // Reading Request rewrites HOST, USER-AGENT and CONTENT-LENGTH each time, so
                // changes to HostIPAddress or Body made after earlier headers are picked up, and
                // any caller value for those three names is replaced.
                AddHeaders(null);
                GenerateHttpRequest();
                return _request;
            }
        }

        /// <summary>
        /// Gets or Sets the body of the request
        /// </summary>
        public string Body { get { return _body; } set { _body = value; } }


        #endregion

        #region public function

        /// <summary>
        /// Adds headers from a http request, if "null" is provided,
        /// then the method will add the actual CONTENT-LENGTH field.
        /// </summary>
        /// <param name="headers">An HTTP request</param>
        public void AddHeaders(String[] headers)
        {
            if (headers == null)
            {
                AddHeader("HOST", HostIPAddress);
                AddHeader("USER-AGENT", HttpProxy.ProxyVersion);
                if (Body == null)
                {
                    AddHeader("CONTENT-LENGTH", "0");
                }
                else
                {
                    // The body's UTF-8 bytes, as the proxy sends it. For "a=1&b=2" it is 7.
                    AddHeader("CONTENT-LENGTH", System.Text.Encoding.UTF8.GetByteCount(Body).ToString());
                }
                return;
            }

            for (int i = 0; i < headers.Length; i++)
            {
                String[] elements = headers[i].Split(':');
                string headerValue = String.Empty;
                for (int j = 1; j < elements.Length; j++)
                {
                    if (j == elements.Length - 1)
                    {
                        headerValue += elements[j];
                    }
                    else
                    {
                        headerValue += elements[j] + ":";
                    }
                }
                AddHeader(elements[0], headerValue);
            }
        }

        /// <summary>
        /// Add a header to the existing header table,
        /// if the headerName already exists within the header
        /// table, then the value will be updated.
        /// </summary>
        /// <param name="headerName">Name of the header</param>
        /// <param name="headerValue">Value associated with the header name</param>
        public void AddHeader(string headerName, string headerValue)
        {
            // Names are trimmed and upper-cased, so "Content-Type" and " content-type" share one
            // entry and the last value wins; a null name throws.
            _headerTable[headerName.Trim().ToUpper()] = headerValue;
        }

        /// <summary>
        /// GET the Hashtable of requested HTTP header
        /// </summary>
        public Hashtable RequestHeaderTable
        {
            get { return _headerTable; }
        }

        #endregion public function

        #region Utility Functions

        /// <summary>
        /// Generate the HTTP Request string from the header Table
        /// </summary>
        protected void GenerateHttpRequest()
        {
            string methodString = RetrieveMethodString();
            string protocolVersion = RetrieveProtocolVerString();
            StringBuilder tempRequest = new StringBuilder();
            tempRequest.Append(methodString).Append(" ").Append(Url).Append(" ").Append(protocolVersion);

            // Basic authentication is sent only when a password is set; a null username falls back
            // to "admin". Example: admin with password pw encodes "admin:pw" as YWRtaW46cHc=.
            if (_password != null)
            {
                string username = _username == null ? "admin" : _username;
                string authStr = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(username + ":" + _password));
                tempRequest.Append(CRLF).Append("Authorization").Append(":Basic ").Append(authStr);
            }

            // Hashtable order is not defined, so headers can appear in any order from one request
            // to the next.
            IDictionaryEnumerator enumerator = _headerTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                tempRequest.Append(CRLF);
                string key = (string)enumerator.Key;
                string value = (string)enumerator.Value;
                tempRequest.Append(key).Append(":").Append(value);
            }
            // The blank line ends the header block as HTTP requires, even when no body follows.
            tempRequest.Append(CRLF).Append(CRLF);
            // POST and PUT always get the body part, even a null body, leaving an extra CRLF;
            // DELETE gets it only with a body; GET and HEAD never do.
            if ((MethodFilter.Post == Method || MethodFilter.Put == Method) ||
                (MethodFilter.Delete == Method && Body != null))
            {
                tempRequest.Append(Body).Append(CRLF);
            }
            _request = tempRequest.ToString();
        }

        /// <summary>
        /// Process the name value collection to obtain the body of the request
        /// </summary>
        /// <param name="bodyElements">The name of the element is the key while the value of the element is the value
        /// of the key</param>
        /// <param name="encode">If true will encode the key and the value</param>
        protected void ProcessBody(NameValueCollection bodyElements, bool encode)
        {
            StringBuilder bodyBuffer = new StringBuilder();
            for (int i = 0; i < bodyElements.Count; i++)
            {
                string element = bodyElements.GetKey(i);
                // Null keys and null values are left out of the body entirely instead of being
                // sent empty.
                if (element != null)
                {
                    string value = bodyElements.Get(element);
                    if (value != null)
                    {
                        if (encode)
                        {
                            // Only values are encoded here; keys are appended unchanged.
                            value = UTF8Encoder.Encode(value);
                        }
                        bodyBuffer.Append(element).Append("=").Append(value).Append("&");
                    }
                }
            }

            // Removes the trailing "&" added after the last pair. With no usable pairs Body is
            // left as it was, so it stays null.
            if (bodyBuffer.Length > 0)
            {
                bodyBuffer.Remove(bodyBuffer.Length - 1, 1);
                Body = bodyBuffer.ToString();
            }
        }

        /// <summary>
        /// retrieve the method string using a specific _method
        /// </summary>
        protected string RetrieveMethodString()
        {
            // Enum names upper-cased give the HTTP verb, e.g. Delete becomes "DELETE"; renaming a
            // member changes the verb sent.
            return Method.ToString().ToUpper();
        }

        /// <summary>
        /// Retrieves the protocol version by converting the
        /// _protocolVersion to a string
        /// </summary>
        protected string RetrieveProtocolVerString()
        {
            switch (_protocolVersion)
            {
                case ProtocolFilter.Http1_0:
                    return "HTTP/1.0";
                case ProtocolFilter.Http1_1:
                    return "HTTP/1.1";
                default:
                    // Reachable only with a value cast to the enum outside its two members; the
                    // request line then ends without a version.
                    return null;
            }
        }
        #endregion

        #region class variables

        private static readonly string CRLF = "\r\n";

        protected Hashtable _headerTable;

        protected string _request;

        protected string _url;

        protected MethodFilter _method;

        protected ProtocolFilter _protocolVersion;

        protected String _username;

        protected String _password;

        protected string _body;

        protected string _hostIPAddress;
        #endregion
    }
}
