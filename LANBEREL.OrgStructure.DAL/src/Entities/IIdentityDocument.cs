using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Документ, удостоверяющий личность
	/// </summary>
	public interface IIdentityDocument : IEntity
	{
		/// <summary>
		/// Тип документа, удостоверяющего личность
		/// </summary>
		[NotNullValidator]
		[StringLengthValidator(512, MessageTemplate = "От 1 до 512 символов")]
		String DocumentType { get; set; }
		/// <summary>
		/// Серия документа, удостоверяющего личность (Часть первая)
		/// </summary>
		[StringLengthValidator(15, MessageTemplate = "От 1 до 15 символов")]
		String SeriesPart1 { get; set; }
		/// <summary>
		/// Серия документа, удостоверяющего личность (Часть вторая)
		/// </summary>
		[StringLengthValidator(15, MessageTemplate = "От 1 до 15 символов")]
		String SeriesPart2 { get; set; }
		/// <summary>
		/// Номер документа, удостоверяющего личность
		/// </summary>
		[StringLengthValidator(30, MessageTemplate = "От 1 до 30 символов")]
		String SerialNumber { get; set; }
		/// <summary>
		/// Дата выдачи документа, удостоверяющего личность
		/// </summary>
		DateTime? ReceiptDate { get; set; }
		/// <summary>
		/// Код подразделения, выдавшего документ, удостоверяющий личность
		/// </summary>
		[StringLengthValidator(7, MessageTemplate = "От 1 до 7 символов")]
		String GivenOutCode { get; set; }
		/// <summary>
		/// Наименование подразделения, выдавшего документ, удостоверяющий личность
		/// </summary>
		[StringLengthValidator(100)]
		String GivenOutDepartmentName { get; set; }
	}
}
