using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Работник
	/// </summary>
	internal class WorkerEntity : BaseEntity, IWorker
	{
		public WorkerEntity()
		{
		}

		/// <summary>
		/// Only the name parts are set; the owning company identifier stays null and must be filled
		/// before validation.
		/// </summary>
		public WorkerEntity(string firstName, string lastName, string patronymic)
		{
			FirstName = firstName;
			LastName = lastName;
			Patronymic = patronymic;
		}

		/// <summary>
		/// Имя
		/// </summary>
		public string FirstName { get; set; }
		/// <summary>
		/// Фамилия
		/// </summary>
		public string LastName { get; set; }
		/// <summary>
		/// Отчество
		/// </summary>
		public string Patronymic { get; set; }
		/// <summary>
		/// СНИЛС
		/// </summary>
		public string SNILS { get; set; }
		/// <summary>
		/// ИНН
		/// </summary>
		public string INN { get; set; }
		/// <summary>
		/// Рабочий телефон
		/// </summary>
		public string OfficePhoneNumber { get; set; }
		/// <summary>
		/// Личный (частный) номер телефона
		/// </summary>
		public string PersonalPhoneNumber { get; set; }
		/// <summary>
		/// Дата рождения
		/// </summary>
		public DateTime? Birthday { get; set; }
		/// <summary>
		/// Учетный номер в иностранном государстве
		/// </summary>
		public string RegNumberForForeignPerson { get; set; }
		/// <summary>
		/// Реквизиты документа, подтверждающего сведения об иностранном государстве
		/// </summary>
		public string ReqiusiteOfDocumentForStatusConfirm { get; set; }
		/// <summary>
		/// Кадровый номер работника в организации
		/// </summary>
		public string PersonnelNumber { get; set; }
		/// <summary>
		/// Дата приема на работу
		/// </summary>
		public DateTime? RecruitmentDate { get; set; }
		/// <summary>
		/// Номер приказа о приеме на работу
		/// </summary>
		public string NumberOfRecruitmentOrder { get; set; }
		/// <summary>
		/// Дата увольнения
		/// </summary>
		public DateTime? TerminationDate { get; set; }
		/// <summary>
		/// Номер приказа об увольнении
		/// </summary>
		public string NumberOfTerminationOrder { get; set; }
		/// <summary>
		/// Дата приказа об увольнении
		/// </summary>
		public DateTime? TerminationOrderDate { get; set; }

		/// <summary>
		/// Место рождения
		/// </summary>
		public IBirthplace Birthplace { get; set; }

		/// <summary>
		/// Документ, удостоверяющий личность
		/// </summary>
		public IIdentityDocument IdentityDocument { get; set; }

		/// <summary>
		/// Гражданство
		/// </summary>
		public string Citizenship { get; set; }

		/// <summary>
		/// Сведения об условиях труда на рабочем месте
		/// </summary>
		public WorkingConditions WorkingConditions { get; set; }

		/// <summary>
		/// Адрес регистрации
		/// </summary>
		public IAddress RegistrationAddress { get; set; }

		/// <summary>
		/// Адрес проживания
		/// </summary>
		public IAddress RealAddress { get; set; }

		/// <summary>
		/// Адрес (для ВНЖ)
		/// </summary>
		public IAddress ForeignAddress { get; set; }

		/// <summary>
		/// Статус работника
		/// </summary>
		public Status Status { get; set; }

		/// <summary>
		/// Трудовой контракт
		/// </summary>
		public IEmploymentContract EmploymentContract { get; set; }

		/// <summary>
		/// Пол
		/// </summary>
		public Gender Gender { get; set; }

		/// <summary>
		/// Тип выполняемых услуг
		/// </summary>
		public WorkType WorkType { get; set; }

		/// <summary>
		/// Должность
		/// </summary>
		public IPost Post { get; set; }

		/// <summary>
		/// Подразделение
		/// </summary>
		public IDivision Division { get; set; }

		/// <summary>
		/// Идентификатор компании которой принадлежит работник
		/// </summary>
		public string RelatedCompanyIdentifier { get; set; }

		/// <summary>
		/// Derived and read-only. A worker counts as fired once a termination order date exists or
		/// the order number holds visible text; the termination date alone is not checked. Example:
		/// number "12" and no date gives true, while a number of "  " and no date gives false. The
		/// result is never null even though the type allows it.
		/// </summary>
		public Boolean? IsFired
		{
			get { return TerminationOrderDate.HasValue || !StringExtension.IsNullEmptyOrWhiteSpace(NumberOfTerminationOrder) ? true : false; }
		}

		/// <summary>
		/// Shallow copy. Scalar values and strings are copied, but birthplace, document, addresses,
		/// contract, post and division are shared references, so editing them through the clone
		/// also changes the source. IsFired is not copied because it is recomputed from the copied
		/// termination fields.
		/// </summary>
		public object Clone()
		{
			return new WorkerEntity(FirstName, LastName, Patronymic)
			{
				Birthday = Birthday,
				Birthplace = Birthplace,
				Citizenship = Citizenship,
				Division = Division,
				EmploymentContract = EmploymentContract,
				ForeignAddress = ForeignAddress,
				Gender = Gender,
				Identifier = Identifier,
				IdentityDocument = IdentityDocument,
				INN = INN,
				NumberOfRecruitmentOrder = NumberOfRecruitmentOrder,
				NumberOfTerminationOrder = NumberOfTerminationOrder,
				OfficePhoneNumber = OfficePhoneNumber,
				PersonalPhoneNumber = PersonalPhoneNumber,
				PersonnelNumber = PersonnelNumber,
				Post = Post,
				RealAddress = RealAddress,
				RecruitmentDate = RecruitmentDate,
				RegistrationAddress = RegistrationAddress,
				RegNumberForForeignPerson = RegNumberForForeignPerson,
				RelatedCompanyIdentifier = RelatedCompanyIdentifier,
				ReqiusiteOfDocumentForStatusConfirm = ReqiusiteOfDocumentForStatusConfirm,
				SNILS = SNILS,
				Status = Status,
				TerminationDate = TerminationDate,
				TerminationOrderDate = TerminationOrderDate,
				WorkingConditions = WorkingConditions,
				WorkType = WorkType
			};
		}
	}
}
