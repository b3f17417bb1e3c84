using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.DAL.Validators
{
    /// <summary>
    /// Атрибут, для проверки КПП
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class KppValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new KppValidator(Tag);
        }
    }

    /// <summary>
    /// Валиодатор КПП
    /// </summary>
    public class KppValidator : Validator<String>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="tag">тэг</param>
        public KppValidator(string tag) : base(String.Empty, tag)
        {
        }

        /// <summary>
        /// Валидация объекта
        /// </summary>
        /// <param name="objectToValidate">объект, для проверки</param>
        /// <param name="currentTarget">значение валидируемого объекта, для проверки</param>
        /// <param name="key">ключ</param>
        /// <param name="validationResults">результат проверки</param>
        protected override void DoValidate(String objectToValidate, Object currentTarget, String key, ValidationResults validationResults)
        {
            // Хак для того, чтобы проверить принадлежит ли проверяемое свойство юрлицу.
            var prop = currentTarget.GetType().GetProperty("IsJuridical");
            // The declaring type must expose IsJuridical. Without it the validator logs a usage
            // error and checks nothing.
            if (prop == null)
            {
                LogValidationResult(validationResults, "Атрибут KppValidator использован классе не содержащим свойство IsJuridical", currentTarget, key);
                return;
            }
            // This cast throws if IsJuridical is not a bool or if it returns null.
            var temp = (bool)prop.GetValue(currentTarget, null);
            // The KPP is checked only when IsJuridical is true. Otherwise any value passes,
            // including null. When it is checked, null fails. The pattern requires 4 digits, then
            // 2 digits or capital Latin letters, then 3 digits, for example "7701AB001".
            if (temp)
                if (objectToValidate == null || !_isNumeric.IsMatch(objectToValidate) || objectToValidate.Length != 9)
                    LogValidationResult(validationResults, "Неверный КПП", currentTarget, key);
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
        /// Регулярное выражение, использумое для проверки 
        /// </summary>
        private static Regex _isNumeric = new Regex(@"^[0-9]{4}[0-9A-Z]{2}[0-9]{3}$", RegexOptions.Compiled);
    }
}
