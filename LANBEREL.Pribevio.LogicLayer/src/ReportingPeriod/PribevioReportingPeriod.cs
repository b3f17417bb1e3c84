/*
 * Holds one reporting period as a period type paired with a display description, both of which can
 * be replaced after construction.
 */
using LANBEREL.Pribevio.DAL.Enums;

namespace LANBEREL.Pribevio.LogicLayer.ReportingPeriod
{
    /// <summary>
    /// доступные к отправке отчетные периоды в ФСС
    /// </summary>
    internal sealed class PribevioReportingPeriod : IPribevioReportingPeriod
    {
        private PribevioReportingPeriodType _periodType;
        private string _description;

        /// <summary>
        /// Neither argument is checked, so a null description is stored as given.
        /// </summary>
        public PribevioReportingPeriod(PribevioReportingPeriodType periodType, string description)
        {
            _periodType = periodType;
            _description = description;
        }

        #region IPribevioReportingPeriod implementation

        /// <summary>
        /// ReportingPeriodSet keeps these objects in its cache, so changing a value here changes it
        /// for every later reader of that cache.
        /// </summary>
        public PribevioReportingPeriodType PeriodType
        {
            get { return _periodType; }
            set { _periodType = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        #endregion
    }
}
