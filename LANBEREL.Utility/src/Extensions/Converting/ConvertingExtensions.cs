using System.Globalization;

namespace LANBEREL.Utility.Extensions.Converting
{
    /// <summary>
    /// Числа из строк форматов и настроек ("5.01", "1,5"): точка или запятая разделяет дробную часть,
    /// независимо от языка системы. Строка, не являющаяся числом, даёт FormatException.
    /// </summary>
    public static class ConvertingExtensions
    {
        public static decimal ToDecimal(this string value)
        {
            return decimal.Parse(Normalize(value), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public static double ToDouble(this string value)
        {
            return double.Parse(Normalize(value), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static string Normalize(string value)
        {
            return value.Trim().Replace(',', '.');
        }
    }
}
