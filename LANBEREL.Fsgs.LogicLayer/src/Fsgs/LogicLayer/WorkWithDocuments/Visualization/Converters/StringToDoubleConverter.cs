using System;
using System.Globalization;
using System.Windows.Data;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters
{
    /// <summary>
    /// Keeps a numeric cell value as invariant text: a comma typed as the decimal separator is
    /// stored as a point; empty text is stored as null.
    /// </summary>
    public class StringToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrEmpty(text))
                return null;

            var normalized = text.Replace(',', '.');
            double number;
            return double.TryParse(normalized, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number)
                ? normalized
                : text;
        }
    }
}
