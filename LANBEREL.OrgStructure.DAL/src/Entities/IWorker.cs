using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Работник
	/// </summary>
	public interface IWorker : IEntity, ICloneable
	{
		/// <summary>
		/// Имя
		/// </summary>
		[StringLengthValidator(1, 50, Tag = "Имя", MessageTemplate = "От 1 до 50 символов")]
		[StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Имя должно быть заполнено")]
		String FirstName { get; set; }
		/// <summary>
		/// Фамилия
		/// </summary>
		[StringLengthValidator(1, 50, Tag = "Фамилия", MessageTemplate = "От 1 до 50 символов")]
		[StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Фамилия должна быть заполнена")]
		String LastName { get; set; }
		/// <summary>
		/// Отчество
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		String Patronymic { get; set; }
		/// <summary>
		/// СНИЛС
		/// </summary>
		[SnilsValidator(false)]
		String SNILS { get; set; }
		/// <summary>
		/// ИНН
		/// </summary>
		[IndividualInnValidator(false)]
		String INN { get; set; }
		/// <summary>
		/// Рабочий телефон
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		String OfficePhoneNumber { get; set; }
		/// <summary>
		/// Личный (частный) номер телефона
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		String PersonalPhoneNumber { get; set; }
		/// <summary>
		/// Дата рождения
		/// </summary>
		DateTime? Birthday { get; set; }
		/// <summary>
		/// Учетный номер в иностранном государстве
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		String RegNumberForForeignPerson { get; set; }
		/// <summary>
		/// Реквизиты документа, подтверждающего сведения об иностранном государстве
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		String ReqiusiteOfDocumentForStatusConfirm { get; set; }
		/// <summary>
		/// Кадровый номер работника в организации
		/// </summary>
		[StringLengthNullableValidator(10, MessageTemplate = "Не более 10 символов")]
		String PersonnelNumber { get; set; }
		/// <summary>
		/// Дата приема на работу
		/// </summary>
		DateTime? RecruitmentDate { get; set; }
		/// <summary>
		/// Номер приказа о приеме на работу
		/// </summary>
		[StringLengthNullableValidator(20, MessageTemplate = "Не более 20 символов")]
		String NumberOfRecruitmentOrder { get; set; }
		/// <summary>
		/// Дата увольнения
		/// </summary>
		DateTime? TerminationDate { get; set; }
		/// <summary>
		/// Номер приказа об увольнении
		/// </summary>
		[StringLengthNullableValidator(20, MessageTemplate = "Не более 20 символов")]
		String NumberOfTerminationOrder { get; set; }
		/// <summary>
		/// Дата приказа об увольнении
		/// </summary>
		DateTime? TerminationOrderDate { get; set; }
		/// <summary>
		/// Место рождения
		/// </summary>
		IBirthplace Birthplace { get; set; }
		/// <summary>
		/// Документ, удостоверяющий личность
		/// </summary>
		IIdentityDocument IdentityDocument { get; set; }
		/// <summary>
		/// Гражданство
		/// </summary>
		[StringLengthNullableValidator(70, MessageTemplate = "Не более 70 символов")]
		String Citizenship { get; set; }
		/// <summary>
		/// Сведения об условиях труда на рабочем месте
		/// </summary>
		WorkingConditions WorkingConditions { get; set; }
		/// <summary>
		/// Адрес регистрации
		/// </summary>
		IAddress RegistrationAddress { get; set; }
		/// <summary>
		/// Адрес проживания
		/// </summary>
		IAddress RealAddress { get; set; }
		/// <summary>
		/// Адрес (для ВНЖ)
		/// </summary>
		IAddress ForeignAddress { get; set; }
		/// <summary>
		/// Статус работника
		/// </summary>
		Status Status { get; set; }
		/// <summary>
		/// Трудовой контракт
		/// </summary>
		IEmploymentContract EmploymentContract { get; set; }
		/// <summary>
		/// Пол
		/// </summary>
		Gender Gender { get; set; }
		/// <summary>
		/// Тип выполняемых услуг
		/// </summary>
		WorkType WorkType { get; set; }
		/// <summary>
		/// Должность
		/// </summary>
		IPost Post { get; set; }
		/// <summary>
		/// Подразделение
		/// </summary>
		IDivision Division { get; set; }
		/// <summary>
		/// Идентификатор компании которой принадлежит работник
		/// </summary>
		[NotNullValidator]
		String RelatedCompanyIdentifier { get; set; }

		/// <summary>
		/// Read-only and derived from the termination order fields, not stored. The first and last
		/// names must each hold 1 to 50 characters and are never blank. The patronymic and the
		/// phone numbers are optional with caps. The SNILS and INN validators are created with
		/// false. The related company identifier is required.
		/// </summary>
		Boolean? IsFired { get; }
	}
}
