using System.ComponentModel;
using System.Windows;

namespace IXVEVO.UserInterface.CSI.Localization
{
    /// <summary>
    /// Helper class for WPF and XAML Designer
    /// </summary>
    public static class DesignHelpers
    {
        private static bool? _isInDesignMode;

        /// <summary>
        /// Helper that can be used in View/ViewModel Data Context.
        /// If this returns true, we can send Fake Data to be used in WPF Designer
        /// </summary>
        public static bool IsInDesignModeStatic
        {
            get
            {
                // The result is worked out once and cached for later calls.
                if (!_isInDesignMode.HasValue)
                {
                    DependencyProperty prop = DesignerProperties.IsInDesignModeProperty;
                    object defaultValue = DependencyPropertyDescriptor.FromProperty(prop, typeof(FrameworkElement)).Metadata.DefaultValue;
                    if (defaultValue != null)
                    {
                        _isInDesignMode = (bool)defaultValue;

                        if (_isInDesignMode.HasValue && !_isInDesignMode.Value)
                        {
                            // The metadata default can read false inside Visual Studio, so a
                            // devenv process name also counts as design mode.
                            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName.StartsWith("devenv"))
                                _isInDesignMode = true;
                        }
                    }
                }
                return _isInDesignMode.Value;
            }
        }
    }
}
