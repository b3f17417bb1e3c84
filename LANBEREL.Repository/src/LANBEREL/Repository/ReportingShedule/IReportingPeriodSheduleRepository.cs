namespace LANBEREL.Repository.ReportingShedule
{
  /// <summary>
  /// Хранилище графиков отчетности
  /// </summary>
  public interface IReportingPeriodSheduleRepository
  {
    /// <summary>
    /// График периода; null, если периода с таким кодом нет
    /// </summary>
    IReportingPeriodShedule GetPeriodShedule(IReportingPeriod period);
    /// <summary>
    /// График периода по его коду; null, если периода с таким кодом нет
    /// </summary>
    IReportingPeriodShedule GetPeriodShedule(string periodCode);
  }
}
