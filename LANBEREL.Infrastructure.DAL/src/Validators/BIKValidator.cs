/*
 * Validates string fields or properties marked with the attribute. The attribute builds a
 * BIKValidator carrying its Tag, which logs one result when a non-null value is not exactly nine
 * ASCII digits.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Text.RegularExpressions;

namespace LANBEREL.Infrastructure.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class BIKValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new BIKValidator(Tag);
        }
    }

    /// <summary>
    /// Accepts exactly 9 digits. A null value is skipped.
    /// </summary>
    public class BIKValidator : Validator<string>
    {
        public BIKValidator(string tag)
            : base(string.Empty, tag)
        { }

        /// <summary>
        /// "[0-9]*" also matches an empty string, and "\z" anchors at the very end so a trailing
        /// newline fails; length is checked separately.
        /// </summary>
        protected static Regex _isNumeric = new Regex("^[0-9]*\\z", RegexOptions.Compiled);

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate != null)
            {
                // "12345678" passes the pattern but fails on length 8; "12345678a" fails the
                // pattern.
                if (!_isNumeric.IsMatch(objectToValidate) || objectToValidate.Length != 9)
                    LogValidationResult(validationResults, "Неверный БИК", currentTarget, key);
            }
        }

        /// <summary>
        /// Left empty because DoValidate logs its own fixed message.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }
}
