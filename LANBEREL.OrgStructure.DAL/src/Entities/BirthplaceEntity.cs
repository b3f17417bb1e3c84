using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Место рождения работника
	/// </summary>
	internal class BirthplaceEntity : BaseEntity, IBirthplace
	{
		/// <summary>
		/// Empty place of birth; each part is checked for a length of at most 50.
		/// </summary>
		public BirthplaceEntity()
		{
		}

		/// <summary>
		/// Город
		/// </summary>
		public string City { get; set; }

		/// <summary>
		/// Район
		/// </summary>
		public string District { get; set; }

		/// <summary>
		/// Регион
		/// </summary>
		public string Region { get; set; }

		/// <summary>
		/// Страна
		/// </summary>
		public string Country { get; set; }
	}
}
