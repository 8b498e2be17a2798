namespace Com.HP.EVRARIA.ToolboxProxyLib
{
    /// <summary>
    /// An error the presenter reports to the window.
    /// </summary>
    public class CErrorData
    {
        /// <summary>
        /// HTTP status, or 904 when the printer cannot be reached.
        /// </summary>
        public int errCode;

        /// <summary>
        /// The page the error came from.
        /// </summary>
        public string errUri;

        public bool errDisplayed;

        public string errFilename;
    }
}
