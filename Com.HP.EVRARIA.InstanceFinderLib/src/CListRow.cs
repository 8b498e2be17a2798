/*
 * Holds one device's friendly name, model name and connection kind as a row for display lists,
 * with value equality so that rows holding the same three values compare and hash alike.
 */
namespace Com.HP.EVRARIA.InstanceFinderLib
{
    #region usings
    using System;
    #endregion usings

    /// <summary>
    /// contains pairing between Friendlyname and Modelname in a device
    /// </summary>
    public class CListRow
    {
        private string _friendlyName;
        private string _modelName;
        private bool _isNetworked;

        /// <summary>
        /// CListRow
        /// </summary>
        public CListRow()
        {
            // The parameterless form starts with empty strings instead of null, so ToString and
            // GetHashCode work on a default row.
            _friendlyName = "";
            _modelName = "";
            _isNetworked = false;
        }
        /// <summary>
        /// CListRow
        /// </summary>
        public CListRow(string name, string model, bool networkConnection)
        {
            // Values are stored as given, nulls included.
            _friendlyName = name;
            _modelName = model;
            _isNetworked = networkConnection;
        }
        /// <summary>
        /// GetFriendlyName
        /// </summary>
        public string getFriendlyName()
        {
            return _friendlyName;
        }
        /// <summary>
        /// GetModelName
        /// </summary>
        public string getModelName()
        {
            return _modelName;
        }

        /// <summary>
        /// GetIsNetworked
        /// </summary>
        public bool IsNetworked()
        {
            return _isNetworked;
        }

        public override string ToString()
        {
            // Model first, then friendly name, then connection kind; for example model "M", name
            // "F" and not networked give "M:F:USB".
            return _modelName + ":" + _friendlyName + ":" + (_isNetworked ? "Network" : "USB");
        }

        public override bool Equals(System.Object obj)
        {
            // The runtime types must match exactly, so an instance of a derived class never equals
            // a plain CListRow, even with identical fields.
            if (obj != null && obj.GetType() == GetType())
            {
                CListRow otherObj = (CListRow)obj;
                // All three fields must match, and string == compares case-sensitively, so "Laser"
                // and "laser" differ.
                if (otherObj != null && (otherObj.getFriendlyName() == _friendlyName && otherObj.getModelName() == _modelName && otherObj.IsNetworked() == _isNetworked))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The friendly-name hash is shifted left 5 and XORed with the model hash, that result
            // is shifted left 5 again and XORed with the bool hash; rows equal under Equals
            // therefore get equal hashes.
            return ((_friendlyName.GetHashCode() << 5) ^ _modelName.GetHashCode()) << 5 ^ _isNetworked.GetHashCode();
        }
    }
}
