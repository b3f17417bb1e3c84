using LANBEREL.Repository.DAL.Entities;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Должность
	/// </summary>
	public interface IPost : IEntity
	{
		/// <summary>
		/// Назание должности
		/// </summary>
		[StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Обязательное поле")]
		[StringLengthNullableValidator(100, MessageTemplate = "Не более 100 символов")]
		string PostTitle { get; set; }
		/// <summary>
		/// Идентификатор компании которой принадлежит должность
		/// </summary>
		[NotNullValidator]
		string RelatedCompanyIdentifier { get; set; }
	}
}
