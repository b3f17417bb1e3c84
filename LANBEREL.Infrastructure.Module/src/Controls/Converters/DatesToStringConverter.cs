/*
 * Turns a calendar event collection into the short date string of its first event, or an empty
 * string when there is none.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using LANBEREL.Infrastructure.Interface.Entities.Calendar;

namespace LANBEREL.Infrastructure.Module.Controls.Converters
{
    /// <summary>
    /// Конвертер для даты.
    /// </summary>
    [ValueConversion(typeof(IEnumerable<CalendarEvent>), typeof(string))]
    public class DatesToStringConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dates = value as IEnumerable<CalendarEvent>;

            // A null value, a value of another type and an empty collection all yield an empty
            // string.
            if (dates == null || dates.Count() == 0)
                return string.Empty;

            // ToShortDateString uses the current thread culture rather than the culture argument.
            return dates.FirstOrDefault().Date.ToShortDateString();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("One way only");
        }
    }
}
