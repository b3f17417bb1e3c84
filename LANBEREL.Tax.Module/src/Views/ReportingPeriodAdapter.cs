/*
 * Wraps a reporting period so that lists can bind to its code, while ToString supplies the
 * description that WPF item controls display when no item template is set.
 */
using LANBEREL.Repository;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Reporting period offered in the clarification dialog.
    /// </summary>
    public class ReportingPeriodAdapter
    {
        private readonly IReportingPeriod _period;

        public ReportingPeriodAdapter(IReportingPeriod period)
        {
            _period = period;
        }

        public string PeriodCode
        {
            get { return _period.PeriodCode; }
        }

        public override string ToString()
        {
            return _period.Description;
        }
    }
}
