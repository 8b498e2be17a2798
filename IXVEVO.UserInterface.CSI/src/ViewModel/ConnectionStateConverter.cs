/*
 * Turns a connection state into a bool for WPF bindings. The converter parameter names one or more
 * ConnectionStatusType values separated by '|'; they are OR-ed into one flag set and passed to the
 * state's CheckState. Converting back is not supported and returns null.
 */
using System;
using System.Windows.Data;
using System.Windows;
using CommonServiceLocator;

using System.Management;
using System.Globalization;

using Action = Caliburn.PresentationFramework.Actions;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    [ValueConversion(typeof(IConnectionState), typeof(bool))]
    public class ConnectionStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IConnectionState state = (IConnectionState)value;
            ConnectionStatusType flags = 0;

            // A null parameter, or a name that is not a ConnectionStatusType member, throws here
            // or in Enum.Parse.
            string[] stateNames = ((string)parameter).Split('|');
            foreach ( string stateName in stateNames )
            {
                flags |= (ConnectionStatusType)Enum.Parse(typeof(ConnectionStatusType), stateName);
            }

            return state.CheckState(flags);
        }

        #region IValueConverter Members

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
