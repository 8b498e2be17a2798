using System;

namespace Com.HP.App.HPToolkit.HPProxy
{
    /// <summary>
    /// The event arguments used by the proxy to notify its events.
    /// </summary>
    public class ConnectionEventArgs : EventArgs {

        #region private variables
        /// <summary>
        /// Set once in the constructor; there is no setter, so handlers all see the same result.
        /// </summary>
        private bool _success;
        #endregion private variables

        #region constructor
        /// <summary>
        /// Constructor for the ConnectionEventArgs.
        /// </summary>
        /// <param name="success">Determines if the connection was a success or not.</param>
        public ConnectionEventArgs(bool success) {
            _success = success;
        }
        #endregion constructor

        #region Getters and Setters

        /// <summary>
        /// Returns the connection was a success or not.
        /// </summary>
        public bool Success { 
            get { return _success; } 
        }
        #endregion
    }
}
