using System;

namespace IXVEVO.UserInterface.CSI.Localization
{
    /// <summary>
    /// Represents arguments for LocalChanged event.
    /// </summary>
    public class LocaleChangedEventArgs : EventArgs
    {
        private Locale newLocale;
        /// <summary>
        /// New selected locale
        /// </summary>
        public Locale NewLocale
        {
            get { return newLocale; }
            // The setter is public, so any handler can replace the locale that later handlers see.
            set { newLocale = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="newLocale">New selected locale</param>
        public LocaleChangedEventArgs(Locale newLocale)
        {
            // The locale is stored as given, and a null locale is accepted.
            this.NewLocale = newLocale;
        }
    }

}
