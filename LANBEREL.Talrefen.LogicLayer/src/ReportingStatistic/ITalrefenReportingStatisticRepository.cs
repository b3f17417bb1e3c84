namespace LANBEREL.Talrefen.LogicLayer.ReportingStatistic
{
	using LANBEREL.Infrastructure.Interface.ReportingStatistic;
	using LANBEREL.Talrefen.DAL.Entities;
	using LANBEREL.Talrefen.LogicLayer.Enums;

	/// <summary>
	/// Репозитарий статистики отчетности Росприроднадзора: счетчики документов компании.
	/// </summary>
	public interface ITalrefenReportingStatisticRepository : IReportingStatisticRepository<IDocument, IConnection>, IReportingCounters<CounterType>
	{
	}
}
