namespace LANBEREL.Pribevio.LogicLayer
{
	/// <summary>
	/// Репозиторий для работы со сроками сдачи отчетности.
	/// </summary>
	public class PribevioReportingPeriodSheduleRepository : LANBEREL.Repository.ReportingShedule.ReportingPeriodSheduleRepository, IPribevioReportingPeriodSheduleRepository
	{
		/// <summary>
		/// Конструктор  по умолчанию.
		/// </summary>
		public PribevioReportingPeriodSheduleRepository()
			: base()
		{
		}

		#region Constants

		/// <summary>
		/// Имя сборки, где находится ресурсный файл.
		/// </summary>
		protected override string _storeName
		{
			// The overrides point the base repository at the resource embedded in this assembly.
			get { return "LANBEREL.Repository"; }
		}

		/// <summary>
		/// Имя файла ресурсов.
		/// </summary>
		protected override string _datesXmlName
		{
			// Full manifest resource name of the deadline dates file; it must match the embedded
			// resource path exactly.
			get { return "LANBEREL.Repository.ReportingShedule.Pribevio.ReportingSheduleDates.xml"; }
		}

		#endregion
	}
}
