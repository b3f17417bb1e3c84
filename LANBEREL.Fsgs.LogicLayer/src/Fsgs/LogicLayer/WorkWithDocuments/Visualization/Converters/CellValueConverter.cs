/*
 * Converts cell values to and from text in the invariant culture, ignoring the culture WPF passes
 * in. It also supplies BaseConverter, whose ProvideValue returns the instance itself so subclasses
 * can be written as XAML markup extensions.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System;
using System.Xml.Schema;
using System.Globalization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters
{
    public abstract class BaseConverter : System.Windows.Markup.MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    public class CellValueConverter : IValueConverter
    {
        /// <summary>
        /// Only a sign and a decimal point are allowed, so "-12.5" parses, while "1,234", "1e3" or
        /// text with spaces does not.
        /// </summary>
        const System.Globalization.NumberStyles validNumberStyles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;

        #region IValueConverter Members

        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {

            if (value != null)
            {
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return null;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            string stringValue = value as string;

            if (string.IsNullOrEmpty(stringValue))
            {
                return null;
            }

            double number;
            if (Double.TryParse(stringValue, validNumberStyles, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }

            // Empty text and failed parses both give null, so clearing a cell or typing a
            // non-number sends null to the source.
            return null;
        }

        #endregion
    }
}
