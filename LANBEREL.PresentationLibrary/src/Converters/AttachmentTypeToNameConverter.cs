using System;
using System.Globalization;
using System.Windows.Data;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.PresentationLibrary.Converters
{
    /// <summary>
    /// Shows an attachment type (any enum member) by its friendly name; null stays null.
    /// </summary>
    public class AttachmentTypeToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var type = value as Enum;
            return type == null ? null : type.FriendlyName();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
