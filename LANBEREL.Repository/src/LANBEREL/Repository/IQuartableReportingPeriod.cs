namespace LANBEREL.Repository
{
	/// <summary>
	/// Интерфейс описывающий любой отчётный период с поквартальностью
	/// </summary>
	public interface IQuartableReportingPeriod : IReportingPeriod
	{
		/// <summary>
		/// Возвращает код квартала для текущего отчётного периода
		/// </summary>
		int QuartCode { get; }
	}
}
