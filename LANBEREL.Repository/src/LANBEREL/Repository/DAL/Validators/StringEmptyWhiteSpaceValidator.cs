/*
 * Validator and matching attribute that log a result whenever the string has non-whitespace
 * content, so only null, empty or whitespace-only values pass. The attribute just creates the
 * validator, and both the tag and the default message template are empty.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class StringNullEmptyWhiteSpaceValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new StringEmptyWhiteSpaceValidator();
        }
    }

    public class StringEmptyWhiteSpaceValidator : Validator<string>
    {
        public StringEmptyWhiteSpaceValidator() : base(string.Empty, string.Empty)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // The test is the opposite of the one in StringNotEmptyWhiteSpaceValidator, which logs
            // on the reverse condition.
            if (!objectToValidate.IsNullEmptyOrWhiteSpace())
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
        }

        protected override string DefaultMessageTemplate
        {
            get { return @""; }
        }
    }
}
