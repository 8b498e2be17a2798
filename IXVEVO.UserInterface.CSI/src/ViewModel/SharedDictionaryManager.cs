/*
 * Lazily loads the shared style resource dictionary and caches it in a static field.
 */
using System;
using System.Windows;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    internal static class SharedDictionaryManager
    {
        private static ResourceDictionary _sharedDictionary;
        internal static ResourceDictionary SharedDictionary
        {
            get
            {
                // Loaded on first read only; later reads get the same instance, and the cast
                // throws if the resource root is not a ResourceDictionary.
                if (_sharedDictionary == null)
                {
                    Uri uri = new Uri("/hpbcsiUserInterface;component/Resources/Styles/Shared.xaml", System.UriKind.Relative);
                    _sharedDictionary = (ResourceDictionary)Application.LoadComponent(uri);
                }
                return _sharedDictionary;
            }
        }
    }
}
