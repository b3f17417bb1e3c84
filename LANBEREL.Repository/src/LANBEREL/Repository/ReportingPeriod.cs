namespace LANBEREL.Repository
{
	/// <summary>
	/// Отчётный период: код и описание
	/// </summary>
	public class ReportingPeriod : IReportingPeriod
	{
		public ReportingPeriod(string periodCode, string description)
		{
			PeriodCode = periodCode;
			Description = description;
		}

		public string PeriodCode { get; private set; }

		public string Description { get; private set; }
	}
}
