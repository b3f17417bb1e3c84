/*
 * WPF value converter between a nullable OrderBy and a nullable Boolean: Asc maps to true, Desc to
 * false, and null or any other value to null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Views.Converters
{
    internal class BooleanToOrderByConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var orderBy = (OrderBy?)value;

            if (!orderBy.HasValue)
                return null;

            switch (orderBy.Value)
            {
                case OrderBy.Asc:
                    return true;

                case OrderBy.Desc:
                    return false;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Inverse of Convert: true gives Asc, false gives Desc, and null gives null, so a round
        /// trip keeps the value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            const Boolean descendingOrder = true;

            var isDescending = (Boolean?)value;

            if (!isDescending.HasValue)
                return null;

            if (isDescending.Value == descendingOrder)
                return OrderBy.Asc;

            return OrderBy.Desc;
        }
    }
}
