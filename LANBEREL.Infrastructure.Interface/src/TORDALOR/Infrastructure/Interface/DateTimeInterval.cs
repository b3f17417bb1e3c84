using System;
using System.Data.SqlTypes;

namespace TORDALOR.Infrastructure.Interface
{
    /// <summary>
    /// Описывает диапазон дат
    /// </summary>
    public class DateTimeInterval
    {
        /// <summary>
        /// Начало
        /// </summary>
        public readonly DateTime StartDate;

        /// <summary>
        /// Конец
        /// </summary>
        public readonly DateTime EndDate;

        /// <summary>
        /// Создает экземпляр нового диапазона с заданными параметрами
        /// </summary>
        /// <param name="startDate">Начальная дата диапазона</param>
        /// <param name="endDate">Конечная дата диапазона (включительно)</param>
        public DateTimeInterval(DateTime startDate, DateTime endDate)
        {
            // The order of the dates is not checked, so StartDate may be later than EndDate.
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <summary>
        /// 12211. Описатель справочника
        /// Начало диапазона дат имеет фактическое значение
        /// </summary>
        public bool HasStartDateTruthfulValue
        {
            get
            {
                // Both bounds are strict, so a date equal to the SQL minimum (1753-01-01) or the
                // SQL maximum counts as having no real value; DateTime.MinValue (year 1) also
                // fails here.
                return StartDate > SqlDateTime.MinValue.Value
                    && StartDate < SqlDateTime.MaxValue.Value;
            }
        }

        /// <summary>
        /// 12211. Описатель справочника
        /// Конец диапазона дат имеет фактическое значение
        /// </summary>
        public bool HasEndDateTruthfulValue
        {
            get
            {
                // Same rule as for the start: only dates strictly between the SQL limits count as
                // real.
                return EndDate > SqlDateTime.MinValue.Value
                    && EndDate < SqlDateTime.MaxValue.Value;
            }
        }
    }
}
