using System.Collections.Generic;

namespace LANBEREL.Repository.ReportingShedule
{
  /// <summary>
  /// График отчетности одного периода
  /// </summary>
  public interface IReportingPeriodShedule
  {
    /// <summary>
    /// Код периода
    /// </summary>
    string Code { get; }
    /// <summary>
    /// Месяцы, в которые сдается отчетность за период
    /// </summary>
    IEnumerable<IReportingMonth> ReportingMonths { get; }
  }
}
