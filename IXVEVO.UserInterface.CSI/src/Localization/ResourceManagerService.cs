using System.Globalization;
using System.Threading;

namespace IXVEVO.UserInterface.CSI.Localization
{
    /// <summary>
    /// Looks up the wizard's strings in the current UI culture and switches that culture for the
    /// language box, telling the views through LocaleChanged.
    /// </summary>
    public static class ResourceManagerService
    {
        /// <summary>
        /// Raised after the UI culture changed.
        /// </summary>
        public static event LocaleChangedEventHander LocaleChanged;

        /// <summary>
        /// The string key of the resource set ("Resources") in the current UI culture; null when
        /// the set or the key is missing.
        /// </summary>
        public static string GetResourceString(string resourceSet, string key)
        {
            if (resourceSet != "Resources")
            {
                return null;
            }
            return Resources.Resources.ResourceManager.GetString(key, Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Makes cultureName the UI culture of the wizard and raises LocaleChanged.
        /// </summary>
        public static void ChangeLocale(string cultureName)
        {
            CultureInfo culture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = culture;
            Resources.Resources.Culture = culture;
            LocaleChangedEventHander handler = LocaleChanged;
            if (handler != null)
            {
                handler(null, new LocaleChangedEventArgs(new Locale { Name = culture.Name, RTL = culture.TextInfo.IsRightToLeft }));
            }
        }
    }
}
