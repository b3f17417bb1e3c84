namespace LANBEREL.Tax.DAL.Enums
{
	using System.ServiceModel;

	using LANBEREL.Utility.Reflection;
	using LANBEREL.Resources.Tax;

	/// <summary>
	/// Enumeration IonOnlineServiceCode
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum IonOnlineServiceType {

		/// <summary>
		/// Справка о состоянии расчетов
		/// </summary>
		[StringValue("1")]
		[EnumDescription(@"PartStateCalculations")]
		PartStateCalculations = 0,
		
		/// <summary>
		/// Выписка операций
		/// </summary>
		[StringValue("2")]
		[EnumDescription(@"StatementOperation")]
		StatementOperation = 1,
		
		/// <summary>
		/// Акт сверки расчетов
		/// </summary>
		[StringValue("3")]
		[EnumDescription(@"ReconciliationStatement")]
		ReconciliationStatement = 2,
		
		/// <summary>
		/// Перечень отчетности
		/// </summary>
		[StringValue("4")]
		[EnumDescription(@"ListReporting")]
		ListReporting = 3,
		
		/// <summary>
		/// Информация по полученным уведомлениям
		/// </summary>
		[StringValue("5")]
		[EnumDescription(@"NotificationReceivedInfo")]
		NotificationReceivedInfo = 4,

		// Дальнейшие услуги без StringValue: код запроса (ReportType) для них берётся по имени члена.

		/// <summary>
		/// Временное хранение (без дополнительных реквизитов)
		/// </summary>
		[EnumDescription(@"TemporaryStorage")]
		TemporaryStorage = 5,

		/// <summary>
		/// Платежи, не уплаченные в срок (с детализацией)
		/// </summary>
		[EnumDescription(@"NotPaidInTime")]
		NotPaidInTime = 6,

		/// <summary>
		/// Неоплаченные платежи (с группировкой платежей и КБК)
		/// </summary>
		[EnumDescription(@"NotPaidPayments")]
		NotPaidPayments = 7,

		/// <summary>
		/// Остатки по месяцам (по КБК)
		/// </summary>
		[EnumDescription(@"MonthlyBalances")]
		MonthlyBalances = 8,

		/// <summary>
		/// Оплаченные платежи (по КБК)
		/// </summary>
		[EnumDescription(@"PaidPayments")]
		PaidPayments = 9,

		/// <summary>
		/// Услуга ФНС 003 (группировка платежей и КБК)
		/// </summary>
		[EnumDescription(@"FTS003")]
		FTS003 = 10,

		/// <summary>
		/// Услуга ФНС 004 (КБК)
		/// </summary>
		[EnumDescription(@"FTS004")]
		FTS004 = 11,

		/// <summary>
		/// Услуга ФНС 029
		/// </summary>
		[EnumDescription(@"FTS029")]
		FTS029 = 12,

		/// <summary>
		/// Услуга ФНС 034 (печатная версия и уровень детализации)
		/// </summary>
		[EnumDescription(@"FTS034")]
		FTS034 = 13,

		/// <summary>
		/// Услуга ФНС 064
		/// </summary>
		[EnumDescription(@"FTS064")]
		FTS064 = 14,

		/// <summary>
		/// Услуга ФНС 065 (КБК)
		/// </summary>
		[EnumDescription(@"FTS065")]
		FTS065 = 15
	}
}
