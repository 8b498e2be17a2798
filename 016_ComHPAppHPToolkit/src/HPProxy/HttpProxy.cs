using System;

namespace Com.HP.App.HPToolkit.HPProxy
{
    /// <summary>
    /// Sends HttpRequests to a device over an HPStream.
    /// </summary>
    public class HttpProxy
    {
        /// <summary>
        /// The User-Agent the proxy sends: its name and the toolkit's version.
        /// </summary>
        public static readonly string ProxyVersion = "HPToolkit-HttpProxy/" + typeof(HttpProxy).Assembly.GetName().Version;
    }
}
