using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
	/// <summary>
	/// Роли подписантов
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum SignerRole : byte
	{
		/// <summary>
		/// Не определенная роль.
		/// </summary>
		[EnumDescription("неизвестно")]
		Unknown,

		/// <summary>
		/// Руководитель.
		/// </summary>
		[EnumDescription("руководитель")]
		CEO,

		/// <summary>
		/// Бухгалтер.
		/// </summary>
		[EnumDescription("бухгалтер")]
		Accountant,

		/// <summary>
		/// Представитель ПФР.
		/// </summary>
		[EnumDescription("представительПФР")]
		PFRRepresentative,

		/// <summary>
		/// Представитель абонента.
		/// </summary>
		[EnumDescription("представительАбонента")]
		AbonentRepresentative,

		/// <summary>
		/// Провайдер.
		/// </summary>
		[EnumDescription("провайдер")]
		Provider,
		Applicant,
		Employee,
		EmployeeAllowDoc,
		OrgAllowDoc
	}
}
