namespace LANBEREL.Tax.DAL.Enums
{
	using System.ServiceModel;

	using LANBEREL.Utility.Reflection;
	using LANBEREL.Resources.Tax;

	/// <summary>
	/// Представляет действие в истории документа
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum DocumentHistoryAction {

		/// <summary>
		/// Пользовательская заметка
		/// </summary>
		UserNote = 0,

		/// <summary>
		/// Документ помечен как принятый
		/// </summary>
		MarkedAccepted,

		/// <summary>
		/// Документ помечен как отвергнутый
		/// </summary>
		MarkedRejected,

		/// <summary>
		/// Документ помечен как требующий уточнения
		/// </summary>
		MarkedRefinement, 

		/// <summary>
		/// Первоначальное открытие отчета в сервисе ИОН
		/// </summary>
		FirstOpen,

		/// <summary>
		/// Подписание даты приёма документа
		/// </summary>
		Acceptance,

		/// <summary>
		/// Документ получен
		/// </summary>
		Recieved,

		/// <summary>
		/// Документу задано состояние приёма «Concepted»
		/// </summary>
		ActionWithConcept
	}
}
