/*
 * Validator for a department division code, plus an attribute that builds it for a field or
 * property and passes its Tag on. The check itself is the IsValidDepDivCode extension.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Validators
{
    public class DepartmentDivisionCodeValidator : Validator<String>
    {
        public DepartmentDivisionCodeValidator(String tag) :
            base(String.Empty, tag)
        {
           
        }

        protected override void DoValidate(String objectToValidate, Object currentTarget, String key,
                                           ValidationResults validationResults)
        {
            {
                // Any string the extension rejects logs one result with the InvalidDepDivCode
                // text; null handling is left to the extension.
                if (!objectToValidate.IsValidDepDivCode())

                {
                    LogValidationResult(validationResults, Text.InvalidDepDivCode, currentTarget, key);
                }
            }
        }

        protected override string DefaultMessageTemplate
        {
            // Empty because the message is always passed to LogValidationResult directly.
            get { return String.Empty; }
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DepartmentDivisionCodeValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new DepartmentDivisionCodeValidator(Tag);
        }
    } 
}
