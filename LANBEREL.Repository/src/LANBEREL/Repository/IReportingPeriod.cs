namespace LANBEREL.Repository
{
	/// <summary>
	/// Описывает общие свойства отчётного периода
	/// </summary>
	public interface IReportingPeriod
	{
		/// <summary>
		/// Возвращает код текущего отчётного периода
		/// </summary>
		string PeriodCode { get; }
		/// <summary>
		/// Возвращает описание текущего отчётного периода
		/// </summary>
		string Description { get; }
	}
}
