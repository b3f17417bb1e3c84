using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Подразделение
	/// </summary>
	public interface IDivision : IEntity
	{
		/// <summary>
		/// Наименование
		/// </summary>
		[StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Обязательное поле")]
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string DivisionTitle { get; set; }
		/// <summary>
		/// Менеджер
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string Manager { get; set; }
		/// <summary>
		/// Телефон
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string PhoneNumber { get; set; }
		/// <summary>
		/// Адрес электронной почты
		/// </summary>
		[EmailValidator(true, Tag = "Электронная почта", IsRequired = false, MessageTemplate = "Электронный адрес имеет неверный формат")]
		string Email { get; set; }
		/// <summary>
		/// Идентификатор компании которой принадлежит подразделение
		/// </summary>
		[NotNullValidator]
		string RelatedCompanyIdentifier { get; set; }
	}
}
