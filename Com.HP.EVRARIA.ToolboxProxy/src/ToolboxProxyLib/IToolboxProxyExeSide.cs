using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.EVRARIA.ToolboxProxyLib
{
    /// <summary>
    /// The presenter as the toolbox window calls it.
    /// </summary>
    public interface IToolboxProxyExeSide
    {
        /// <summary>
        /// Fetches the printer's page at url (empty: the start page), posting postData when it is
        /// not empty, and returns the local file that shows it; never null, empty when there is
        /// no page to show.
        /// </summary>
        string GetWebPageFromUrl(string url, string postData, bool refresh);

        /// <summary>
        /// (Re)connects the presenter to the printer.
        /// </summary>
        bool InitializeObjectManager(ClientDevice device, IBeldaFenService hsc);
    }
}
