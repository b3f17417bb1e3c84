using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Адрес работника
	/// </summary>
	public interface IAddress : IBaseAddress
	{
		/// <summary>
		/// Идентификатор
		/// </summary>
		Guid Identifier { get; set; }
		/// <summary>
		/// Квартира
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string Apartment { get; set; }
		/// <summary>
		/// Тип адреса
		/// </summary>
		AddressType AddressType { get; set; }
		/// <summary>
		/// Адрес за пределами РФ (для иностранного рабортника)
		/// </summary>
		[StringLengthNullableValidator(250, MessageTemplate = "Не более 250 символов")]
		string ForeignAddress { get; set; }
		/// <summary>
		/// Идентификатор ФИАС
		/// </summary>
		Guid? FiasIdentifier { get; set; }
	}
}
