namespace LANBEREL.Tax.DAL.Enums
{
	using System.ServiceModel;

	using LANBEREL.Utility.Reflection;
	using LANBEREL.Resources.Tax;

	/// <summary>
	/// Представляет информацию о статусе принятия документа
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum DocumentAcceptState {
		
		/// <summary>
		/// Статус отсутствует
		/// </summary>
		None = 0x00,

		/// <summary>
		/// Документ принят
		/// </summary>
		[StringValue(@"Принят")]
		Accepted = 0x01,

		/// <summary>
		/// Документ отвергнут
		/// </summary>
		[StringValue(@"Отвергнут")]
		Rejected = 0x02,

		/// <summary>
		/// Необходимо уточнение
		/// </summary>
		[StringValue(@"Требуется уточнение")]
		SpecificationRequared = 0x04,

		Error = 0x08,

		NegativeEssContract = 0x09,

		PartiallyAccepted = 0x0A,

		Confirmed = 0x0B,

		Done = 0x0C,

		Concepted = 0x0D,

		WaitingAccept = 0x0E,

		Deferred = 0x0F,

		WaitEndingForProcessing = 0x10,

		InWork = 0x11,

		Succeeded = 0x12,

		New = 0x13,

		CounterpartyError = 0x14,

		NeedsSign = 0x15,

		NotAccess = 0x16,

		Accepting = 0x17,

		ServerError = 0x18,
	}
}
