using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using LANBEREL.Infrastructure.Interface.Entities.Calendar;

namespace LANBEREL.Infrastructure.Module.Controls.Converters
{
    /// <summary>
    /// Конвертер для установки фона для кнопки календаря.
    /// </summary>
    [ValueConversion(typeof(IEnumerable<CalendarEvent>), typeof(Brush))]
    public class CalendarButtonBrushConverter : IValueConverter
    {
        /// <summary>
        /// Цвет, если есть события.
        /// </summary>
        public Brush DefaultEventBrush { get; set; }

        /// <summary>
        /// Цвет, если нет событий.
        /// </summary>
        public Brush NoEventBrush { get; set; }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a non-empty event collection gets the event brush; null, an empty collection or
            // another type gets the no-event brush.
            if (value is IEnumerable<CalendarEvent> && ((IEnumerable<CalendarEvent>)value).Any())
                return DefaultEventBrush;

            return NoEventBrush;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way; a two-way binding would throw here.
            throw new NotImplementedException("One way only");
        }
    }
}
