using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Entities.Calendar;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представление модели календаря.
    /// </summary>
    public interface ICalendarViewModel : IWithCommandsViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Коллекция событий календаря.
        /// </summary>
        IEnumerable<CalendarEvent> CalendarEventsCollection { get; }
    }
}
