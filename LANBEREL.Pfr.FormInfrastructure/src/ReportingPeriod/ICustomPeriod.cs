namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
	/// <summary>
	/// произвольный ежемесячный период
	/// </summary>
	public interface ICustomPeriod
	{
		/// <summary>
		/// имя произвольного периода
		/// </summary>
		string Name { get; }

		/// <summary>
		/// код произвольного периода
		/// </summary>
		int Code { get; }

		/// <summary>
		/// код типа периода
		/// </summary>
		int PeriodType { get; }
	}
}
