/*
 * Holds an auto-update schedule as bindable state: an on/off flag, the hour and minute as text,
 * and one flag for each weekday, each setter raising change notification through SetProperty.
 * FillDays and GetDays convert between the seven weekday flags and a sequence of DayOfWeek values,
 * so a stored day list can be loaded into the bound fields and read back after editing.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class AutoUpdateSettings : PropertyChangedObject, IAutoUpdateSettings
    {
        private bool _isUsed;
        /// <summary>
        /// Hour and Minute are kept exactly as entered; nothing here parses them or checks that
        /// they are in range.
        /// </summary>
        private string _hour;
        private string _minute;

        private bool _Monday;
        private bool _Tuesday;
        private bool _Wednesday;
        private bool _Thursday;
        private bool _Friday;
        private bool _Saturday;
        private bool _Sunday;

        public bool IsUsed
        {
            get { return _isUsed; }
            set { SetProperty(ref _isUsed, value, "IsUsed"); }
        }

        public string Hour
        {
            get { return _hour; }
            set { SetProperty(ref _hour, value, "Hour"); }
        }

        public string Minute
        {
            get { return _minute; }
            set { SetProperty(ref _minute, value, "Minute"); }
        }

        public bool Monday
        {
            get { return _Monday; }
            set { SetProperty(ref _Monday, value, "Monday"); }
        }

        public bool Tuesday
        {
            get { return _Tuesday; }
            set { SetProperty(ref _Tuesday, value, "Tuesday"); }
        }

        public bool Wednesday
        {
            get { return _Wednesday; }
            set { SetProperty(ref _Wednesday, value, "Wednesday"); }
        }

        public bool Thursday
        {
            get { return _Thursday; }
            set { SetProperty(ref _Thursday, value, "Thursday"); }
        }

        public bool Friday
        {
            get { return _Friday; }
            set { SetProperty(ref _Friday, value, "Friday"); }
        }

        public bool Saturday
        {
            get { return _Saturday; }
            set { SetProperty(ref _Saturday, value, "Saturday"); }
        }

        public bool Sunday
        {
            get { return _Sunday; }
            set { SetProperty(ref _Sunday, value, "Sunday"); }
        }

        /// <summary>
        /// Every one of the seven flags is assigned, so a day missing from the input is cleared
        /// rather than left as it was; for example {Monday, Friday} sets those two to true and the
        /// other five to false. Duplicates in the input make no difference. The sequence must not
        /// be null, and it is scanned once per weekday.
        /// </summary>
        public void FillDays(IEnumerable<DayOfWeek> days)
        {
            Monday = days.Contains(DayOfWeek.Monday);
            Friday = days.Contains(DayOfWeek.Friday);
            Saturday = days.Contains(DayOfWeek.Saturday);
            Sunday = days.Contains(DayOfWeek.Sunday);
            Thursday = days.Contains(DayOfWeek.Thursday);
            Tuesday = days.Contains(DayOfWeek.Tuesday);
            Wednesday = days.Contains(DayOfWeek.Wednesday);
        }

        /// <summary>
        /// Days come out in the fixed order Friday, Monday, Saturday, Sunday, Thursday, Tuesday,
        /// Wednesday, not in week order, so callers should treat the result as a set. With no flag
        /// set, the result is an empty list, not null. After FillDays, this returns the same days
        /// with any duplicates removed.
        /// </summary>
        public IEnumerable<DayOfWeek> GetDays()
        {
            ICollection<DayOfWeek> days = new List<DayOfWeek>();
            if (Friday)
            {
                days.Add(DayOfWeek.Friday);
            }

            if (Monday)
            {
                days.Add(DayOfWeek.Monday);
            }

            if (Saturday)
            {
                days.Add(DayOfWeek.Saturday);
            }

            if (Sunday)
            {
                days.Add(DayOfWeek.Sunday);
            }

            if (Thursday)
            {
                days.Add(DayOfWeek.Thursday);
            }

            if (Tuesday)
            {
                days.Add(DayOfWeek.Tuesday);
            }

            if (Wednesday)
            {
                days.Add(DayOfWeek.Wednesday);
            }

            return days;
        }
    }
}
