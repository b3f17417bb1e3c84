/*
 * Pairs a PFR reporting period type with its display text; both values come from the constructor
 * and can later be replaced through the properties.
 */
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// Отчётный период
    /// </summary>
    internal sealed class PfrReportingPeriod : IPfrReportingPeriod
    {
        /// <summary>
        /// Тип периода
        /// </summary>
        PfrReportingPeriodType _periodType;

        /// <summary>
        /// Описание
        /// </summary>
        private string _description;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="periodType">Тип периода</param>
        /// <param name="description">Описание</param>
        public PfrReportingPeriod(PfrReportingPeriodType periodType, string description)
        {
            _periodType = periodType;
            _description = description;
        }

        #region IPfrReportingPeriod Members

        /// <summary>
        /// Тип периода
        /// </summary>
        public PfrReportingPeriodType PeriodType
        {
            get
            {
                return _periodType;
            }
            // ReportingPeriodSet caches these objects and returns the same instances on every
            // read, so assigning here changes what later readers of AllPfrPeriods see.
            set
            {
                _periodType = value;
            }
        }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            // Any value is stored as given, including null or an empty string.
            set
            {
                _description = value;
            }
        }

        #endregion
    }
}
