/*
 * Validator and attribute for URL strings: an absent value passes unless it is required, and any
 * present value must pass the IsValidUrl extension check. Failures are logged with a fixed Russian
 * message meaning invalid URL format, not with the message template.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.DAL.Validators
{
    public class UrlValidator : Validator<string>
    {
        protected bool _isRequired;

        public UrlValidator(bool isRequired)
            : base(String.Empty, null)
        {
            _isRequired = isRequired;
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // Null or empty with the flag off ends here; with the flag on, the next test logs it
            // as an invalid URL.
            if (objectToValidate.IsNullEmpty() && !_isRequired)
                return;

            if (objectToValidate.IsNullEmpty() || !objectToValidate.IsValidUrl())
                LogValidationResult(validationResults, "Неверный формат URL", currentTarget, key);
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class UrlValidatorAttribute : ValidatorAttribute
    {
        public UrlValidatorAttribute(bool isRequired = true)
        {
            IsRequired = isRequired;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new UrlValidator(IsRequired);
        }

        /// <summary>
        /// Settable in the attribute declaration, and read when the validator is created.
        /// </summary>
        public bool IsRequired { get; set; }
    }
}
