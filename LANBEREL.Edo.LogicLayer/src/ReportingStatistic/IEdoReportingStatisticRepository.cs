namespace LANBEREL.Edo.LogicLayer.ReportingStatistic
{
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Edo.LogicLayer.Enums;
    using LANBEREL.Infrastructure.Interface.ReportingStatistic;

    /// <summary>
    /// Репозиторий статистики документооборота ЭДО: счётчики и последние входящие документы
    /// </summary>
    public interface IEdoReportingStatisticRepository : IReportingStatisticRepository<IDocExTransaction, IConnection>, IReportingCounters<CounterType>
    {
    }
}
