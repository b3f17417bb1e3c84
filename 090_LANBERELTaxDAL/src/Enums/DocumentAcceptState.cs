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
	}
}
