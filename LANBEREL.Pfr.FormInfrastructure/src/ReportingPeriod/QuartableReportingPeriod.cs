using LANBEREL.Repository;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// Отчетный период из кварталов (1 квартал, полугодие, 9 месяцев, год); код квартала - его код
    /// периода.
    /// </summary>
    internal sealed class QuartableReportingPeriod : LANBEREL.Repository.ReportingPeriod, IQuartableReportingPeriod
    {
        public QuartableReportingPeriod(string periodCode, string description)
            : base(periodCode, description)
        {
            QuartCode = int.Parse(periodCode);
        }

        public int QuartCode { get; private set; }
    }
}
