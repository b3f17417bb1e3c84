/*
 * Validator for a department name, with an attribute that creates it for a field or property. A
 * name must be present and at most 256 characters long, and at most one result is logged per
 * value.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Validators
{
    public class DepartmentNameValidator : Validator<String>
    {
        public DepartmentNameValidator(String tag) : 
            base(String.Empty, tag)
        {
           
        }

        protected override void DoValidate(String objectToValidate, Object currentTarget, String key,
                                           ValidationResults validationResults)
        {
            // если не инициализирован текст - ошибка
            {
                // Null or empty logs the missing-name message and returns, so the length check is
                // skipped and Length is never read on null.
                if (objectToValidate.IsNullEmpty())
                {
                    LogValidationResult(validationResults, Text.Department_NoName, currentTarget, key);
                    return;
                }

                // Example: 256 characters pass, while 257 log the too-long message.
                if (objectToValidate.Length > 256)
                {
                    LogValidationResult(validationResults, Text.Department_NameIsTooLong, currentTarget, key);
                }
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return String.Empty; }
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DepartmentNameValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new DepartmentNameValidator(Tag);
        }
    } 
}
