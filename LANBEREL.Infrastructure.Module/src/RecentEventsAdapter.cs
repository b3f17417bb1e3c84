/*
 * Holds a date together with the recent events shown for it on the desktop; both values are fixed
 * at construction.
 */
namespace LANBEREL.Infrastructure.Module
{
    using System;
    using System.Collections.Generic;

    using LANBEREL.Infrastructure.LogicLayer.Entities;

    /// <summary>
    /// Адаптер событий для отображения рабочего стола
    /// </summary>
    public class RecentEventsAdapter
    {
        /// <summary>
        /// Keeps the sequence reference as given, without copying or enumerating it, so a lazy
        /// query runs again each time it is enumerated.
        /// </summary>
        public RecentEventsAdapter(DateTime date, IEnumerable<IRecentEvent> recentEvents)
        {
            this.Date = date;
            this.RecentEvents = recentEvents;
        }

        public DateTime Date { get; }

        public IEnumerable<IRecentEvent> RecentEvents { get; }
    }
}
