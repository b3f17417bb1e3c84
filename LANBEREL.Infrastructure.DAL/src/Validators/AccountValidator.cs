/*
 * Validates an account number string: it must be 1 to 20 characters of digits with optional
 * surrounding whitespace, and a fixed message is logged on failure. The attribute lets a field or
 * property request this check.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Text.RegularExpressions;

namespace LANBEREL.Infrastructure.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class AccountValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// Each use of the attribute yields a new AccountValidator that carries the attribute's
        /// Tag.
        /// </summary>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new AccountValidator(Tag);
        }
    }

    public class AccountValidator : Validator<string>
    {
        public AccountValidator(string tag)
            : base(string.Empty, tag)
        { }

        /// <summary>
        /// Allows zero or more digits between optional whitespace. Because * also allows no digits,
        /// the pattern alone matches the empty string, which the length test below rejects.
        /// </summary>
        protected static Regex _isNumeric = new Regex("^\\s*[0-9]*\\s*$", RegexOptions.Compiled);

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // A null value logs nothing and so passes.
            if (objectToValidate != null)
            {
                // Length includes surrounding whitespace, so " 123 " counts as 5 characters.
                // Twenty-one digits fail the upper bound.
                if (!_isNumeric.IsMatch(objectToValidate) || objectToValidate.Length < 1 || objectToValidate.Length > 20)
                    LogValidationResult(validationResults, "Неверный счет", currentTarget, key);
            }
        }


        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }
}
