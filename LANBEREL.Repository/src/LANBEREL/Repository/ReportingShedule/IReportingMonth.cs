using System;

namespace LANBEREL.Repository.ReportingShedule
{
  /// <summary>
  /// Месяц графика отчетности
  /// </summary>
  public interface IReportingMonth
  {
    /// <summary>
    /// Месяц относится к следующему году
    /// </summary>
    bool IsForNextYear { get; }
    /// <summary>
    /// Номер месяца
    /// </summary>
    int MonthNum { get; }
    /// <summary>
    /// Первое число месяца в текущем году
    /// </summary>
    DateTime Date { get; }
  }
}
