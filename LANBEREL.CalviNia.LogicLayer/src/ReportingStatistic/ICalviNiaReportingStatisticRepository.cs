using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.LogicLayer.Enums;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;

namespace LANBEREL.CalviNia.LogicLayer.ReportingStatistic
{
    /// <summary>
    /// Репозитарий статистики отчетности Роструда: счетчики документов компании.
    /// </summary>
    public interface ICalviNiaReportingStatisticRepository : IReportingStatisticRepository<IDocument, IConnection>, IReportingCounters<CounterType>
    {
    }
}
