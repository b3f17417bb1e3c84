using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Трудоный контракт
	/// </summary>
	internal class EmploymentContractEntity : BaseEntity, IEmploymentContract
	{
		/// <summary>
		/// Empty contract: the enum values stay at their defaults and the date stays null.
		/// </summary>
		public EmploymentContractEntity()
		{
		}

		/// <summary>
		/// Испытательный срок
		/// </summary>
		public ProbationPeriod ProbationPeriod { get; set; }

		/// <summary>
		/// Номер трудового контракта
		/// </summary>
		public string ContractNumber { get; set; }

		/// <summary>
		/// Дата трудового контракта
		/// </summary>
		public DateTime? ContractDate { get; set; }

		/// <summary>
		/// Тип трудового контракта
		/// </summary>
		public ContractType ContractType { get; set; }
	}
}
