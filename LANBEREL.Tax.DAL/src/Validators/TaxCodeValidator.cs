using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.DAL.Validators
{
    /// <summary>
    /// Атрибут, для проверки на корректниость кода ИФНС
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class TaxCodeValidatorAttribute : ValidatorAttribute
    {
        // Создает валидатор
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new TaxCodeValidator(Tag);
        }
    }

    /// <summary>
    /// Валидатор, для проверки на корректниость кода ИФНС
    /// </summary>
    public class TaxCodeValidator : Validator<String>
    {
        /// <summary>
        /// Конструктор валидатора кода ИФНС
        /// </summary>
        /// <param name="tag">тэг</param>
        public TaxCodeValidator(string tag) : base(String.Empty, tag)
        {
        }

        /// <summary>
        /// Метод валидации объекта
        /// </summary>
        /// <param name="objectToValidate">объект, для проверки</param>
        /// <param name="currentTarget">значение валидируемого объекта, для проверки</param>
        /// <param name="key">ключ</param>
        /// <param name="validationResults">результат проверки</param>
        protected override void DoValidate(String objectToValidate, object currentTarget, String key, ValidationResults validationResults)
        {
            // Null fails. The value must be exactly 4 characters, all of them digits. For example,
            // "7701" passes and "770" fails.
            if (objectToValidate == null || !_isNumeric.IsMatch(objectToValidate) || objectToValidate.Length != 4)
                LogValidationResult(validationResults, "Неверный код ИФНС", currentTarget, key);
        }

        /// <summary>
        /// Шаблон сообщения об ошибке
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Регулярное выражение для проверки 
        /// </summary>
        protected static Regex _isNumeric = new Regex(@"^[0-9]*\z", RegexOptions.Compiled);
    }
}
