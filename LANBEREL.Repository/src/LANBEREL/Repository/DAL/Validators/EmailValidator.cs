/*
 * Validates string members as e-mail addresses in the Enterprise Library validation block.
 * EmailValidatorAttribute, placed on a property or field, builds an EmailValidator with its Tag
 * and IsRequired flag, and the block then calls DoValidate, which logs one WrongEmail result when
 * the value fails.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.DAL.Validators
{
    public class EmailValidator : Validator<string>
    {
        private bool _isRequired;

        public EmailValidator(string tag, bool isRequired = true)
            : base(string.Empty, tag)
        {
            _isRequired = isRequired;
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key,
                                           ValidationResults validationResults)
        {
            // A blank optional member passes. A required blank falls through to the next check and
            // is reported as WrongEmail, not as a missing value.
            if (objectToValidate.IsNullEmpty() && !_isRequired)
            {
                return;
            }
            if (objectToValidate.IsNullEmpty() || !objectToValidate.IsValidEmail())
            {
                LogValidationResult(validationResults, Resources.WrongEmail, currentTarget, key);
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class EmailValidatorAttribute : ValidatorAttribute
    {
        public EmailValidatorAttribute(bool isRequired = true)
        {
            IsRequired = isRequired;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new EmailValidator(Tag, IsRequired);
        }

        public bool IsRequired { get; set; }
    }
}
