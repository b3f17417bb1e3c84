namespace LANBEREL.Tax.DAL.Enums
{
	using System.ServiceModel;

	using LANBEREL.Resources.Tax;
	using LANBEREL.Utility.Reflection;

	/// <summary>
	/// Вариант принадлежности подписи
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum SignerRole {
		
		/// <summary>
		/// Руководитель
		/// </summary>
		Ceo = 0,
		
		/// <summary>
		/// Бухгалтер
		/// </summary>
		Accountant = 1,
		
		/// <summary>
		/// Почтовый сервер
		/// </summary>
		PostServer = 2,
		
		/// <summary>
		/// Налоговый орган
		/// </summary>
		TaxDepartment = 3,
		
		/// <summary>
		/// Криптомодуль
		/// </summary>
		Crypter = 4,

		/// <summary>
		/// Неопределенный тип подписи
		/// </summary>
		Unknown = byte.MaxValue,

		/// <summary>
		/// Пользователь: подписант, выбранный при подписании (подписывает по доверенности)
		/// </summary>
		SignerUser = 5
	}
}
