namespace Com.HP.EVRARIA.ToolboxProxyLib
{
    /// <summary>
    /// The toolbox window as the presenter drives it.
    /// </summary>
    public interface IToolboxProxyDataView
    {
        /// <summary>
        /// Whether the printer answers; the window shows it in its title.
        /// </summary>
        bool _connected { get; set; }

        /// <summary>
        /// Setting it shows the error (904 disconnected, 401 asks for credentials).
        /// </summary>
        CErrorData _showError { get; set; }

        /// <summary>
        /// The local file the window shows.
        /// </summary>
        string _file { get; set; }

        /// <summary>
        /// The page the user is on.
        /// </summary>
        string _url { get; set; }

        /// <summary>
        /// Asks the user where to save a download; empty when cancelled.
        /// </summary>
        string SaveFile(string uri, string filename);

        bool CloseUI();
    }
}
