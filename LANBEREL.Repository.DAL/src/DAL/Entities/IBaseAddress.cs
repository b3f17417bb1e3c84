using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Repository.DAL.Entities
{
	/// <summary>
	/// Описывает базовый адрес.
	/// </summary>
	public interface IBaseAddress
	{
		/// <summary>
		/// Страна.
		/// </summary>
		[StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Обязательное поле")]
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string Country { get; set; }		

		/// <summary>
        /// Регион.
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string Region { get; set; }

		/// <summary>
		/// Район.
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string District { get; set; }

		/// <summary>
		/// Планировочная структура.
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string PlanningStructure { get; set; }

		/// <summary>
		/// Так же называется "Городской или сельский округ"
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string City { get; set; }

		/// <summary>
		/// Населённый пункт
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
        string InhabitedLocality { get; set; }

		///<summary>
		/// Улица.
		///</summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string Street { get; set; }

		/// <summary>
		/// Почтовый индекс
		/// </summary>
		[ValidatorComposition(CompositionType.Or, MessageTemplate = "Допустимо только 6 цифр")]
		[StringNullEmptyWhiteSpaceValidator]
		[RegexValidator(@"^\d{6}$", MessageTemplate = "Допустимо только 6 цифр")]
		string Postcode { get; set; }

		/// <summary>
		/// Дом.
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string House { get; set; }

		/// <summary>
		/// Строение
		/// </summary>
		[StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
		string Housing { get; set; }

		/// <summary>
		/// Код КЛАДР
		/// </summary>
        [StringLengthNullableValidator(23, MessageTemplate = "Не более 23 символов")]
		string KladrCode { get; set; }
	}
}
