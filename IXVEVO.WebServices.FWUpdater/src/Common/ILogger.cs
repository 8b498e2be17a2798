using System;

namespace IXVEVO.WebServices.Common.Logging
{
    /// <summary>
    /// The log the web-services code writes to, handed in by its caller.
    /// </summary>
    public interface ILogger
    {
        void Log(string message);

        void LogEx(Exception ex, string message);

        void LogErr(string message);
    }
}
