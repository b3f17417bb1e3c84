using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Место рождения работника
	/// </summary>
	public interface IBirthplace : IEntity
	{
		/// <summary>
		/// Город
		/// </summary>
		[StringLengthValidator(50)]
		string City { get; set; }
		/// <summary>
		/// Район
		/// </summary>
		[StringLengthValidator(50)]
		string District { get; set; }
		/// <summary>
		/// Регион
		/// </summary>
		[StringLengthValidator(50)]
		string Region { get; set; }
		/// <summary>
		/// Страна
		/// </summary>
		[StringLengthValidator(50)]
		string Country { get; set; }
	}
}
