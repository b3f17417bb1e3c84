using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;

namespace LANBEREL.Fsrar.LogicLayer.ReportingStatistic
{
    /// <summary>
    /// Репозитарий статистики отчетности ФСРАР: счетчики документов компании.
    /// </summary>
    public interface IFsrarReportingStatisticRepository : IReportingStatisticRepository<IDocument, IConnection>, IReportingCounters<CounterType>
    {
    }
}
