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
		NotificationReceivedInfo = 4
	}
}
