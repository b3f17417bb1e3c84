using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Repository.Enums;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Трудоный контракт
	/// </summary>
	public interface IEmploymentContract : IEntity
	{
		/// <summary>
		/// Испытательный срок
		/// </summary>
		ProbationPeriod ProbationPeriod { get; set; }
		/// <summary>
		/// Номер трудового контракта
		/// </summary>
		[StringLengthNullableValidator(30, MessageTemplate = "Не более 30 символов")]
		string ContractNumber { get; set; }
		/// <summary>
		/// Дата трудового контракта
		/// </summary>
		DateTime? ContractDate { get; set; }
		/// <summary>
		/// Тип трудового контракта
		/// </summary>
		ContractType ContractType { get; set; }
	}
}
