using System;

namespace IXVEVO.UserInterface.CSI.Localization
{
    /// <summary>
    /// This class represents simple enapsulation of locale
    /// </summary>
    public class Locale
    {
        /// <summary>
        /// This is a plain holder with no validation. Name may be null or empty, and RTL defaults
        /// to false.
        /// </summary>
        private String name;
        private bool rtl;

        /// <summary>
        /// Name of locale
        /// </summary>
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Is locale written from Right to Left?
        /// </summary>
        public bool RTL
        {
            get { return rtl; }
            set { rtl = value; }
        }
    }
}
