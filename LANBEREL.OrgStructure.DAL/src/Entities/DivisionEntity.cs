using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Подразделение
	/// </summary>
	internal class DivisionEntity : BaseEntity, IDivision
	{
		public DivisionEntity()
		{
		}

		/// <summary>
		/// Only the title is set; the owning company identifier stays null and must be filled
		/// before validation, where it is required.
		/// </summary>
		public DivisionEntity(string title)
		{
			DivisionTitle = title;
		}

		/// <summary>
		/// Наименование
		/// </summary>
		public string DivisionTitle { get; set; }

		/// <summary>
		/// Менеджер
		/// </summary>
		public string Manager { get; set; }

		/// <summary>
		/// Телефон
		/// </summary>
		public string PhoneNumber { get; set; }

		/// <summary>
		/// Адрес электронной почты
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// Идентификатор компании которой принадлежит подразделение
		/// </summary>
		public string RelatedCompanyIdentifier { get; set; }

		/// <summary>
		/// Returns the title, which can be null for an entity made with the empty constructor.
		/// </summary>
		public override string ToString()
		{
			return DivisionTitle;
		}
	}
}
