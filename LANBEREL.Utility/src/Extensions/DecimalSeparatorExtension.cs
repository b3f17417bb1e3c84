using System.Globalization;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Text of a number with a chosen decimal separator.
    /// </summary>
    public static class DecimalSeparatorExtension
    {
        /// <summary>
        /// The number written with the given decimal separator, e.g. 5.01 with ',' gives "5,01".
        /// </summary>
        public static string ToString(this decimal value, char decimalSeparator)
        {
            return value.ToString(CultureInfo.InvariantCulture).Replace('.', decimalSeparator);
        }
    }
}
