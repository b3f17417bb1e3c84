/*
 * Binds one flag of a StoreType value to a boolean such as a checkbox. Convert reports whether
 * every bit of the parameter is set and caches the value, and ConvertBack sets or clears those
 * bits on the value last cached by Convert on this instance.
 */
using System;
using System.Windows.Data;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Views.Common.CertificateStoreView
{
    public class StoreTypeConverter : IValueConverter
    {
        private StoreType _value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var currentvalue = (StoreType)value;
            var param = (StoreType)parameter;
            _value = (StoreType)value;
            return (currentvalue & param) == param;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var param = (StoreType)parameter;
            if ((bool)value)
            {
                _value = _value | param;
            }
            else
            {
                // For example, with a cached A|B and parameter B, an unchecked box yields A.
                _value = _value & ~param;   
            }
            return _value;
        }
    }
}
