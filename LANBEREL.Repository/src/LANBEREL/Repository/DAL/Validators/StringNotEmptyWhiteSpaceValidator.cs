/*
 * Validator and matching attribute that log a result when the string is null, empty or
 * whitespace-only. The default message template is a fixed Russian text saying the string must not
 * be empty.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class StringNotNullEmptyWhiteSpaceValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new StringNotEmptyWhiteSpaceValidator();
        }
    }

    public class StringNotEmptyWhiteSpaceValidator : Validator<string>
    {
        public StringNotEmptyWhiteSpaceValidator() : base(string.Empty, string.Empty)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // Whitespace-only strings count as empty here, so "   " is reported as well as null.
            if (objectToValidate.IsNullEmptyOrWhiteSpace())
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
        }

        protected override string DefaultMessageTemplate
        {
            get { return @"Строка не должна быть пустой"; }
        }
    }
}
