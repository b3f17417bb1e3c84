/*
 * Defines an attribute for properties and fields that creates a validator. The validator logs the
 * resource message ValueCanNotBeNull when IsNull reports the value as null, and otherwise logs
 * nothing.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Validators
{
    /// <summary>
    ///  Валидация на NULL
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NotNullCustomValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new NotNullCustomValidator(Tag);
        }
    }

    /// <summary>
    /// Derives from the non-generic Validator, so the attribute can sit on a member of any type.
    /// </summary>
    public class NotNullCustomValidator : Validator
    {
        public NotNullCustomValidator(string tag)
            : base(String.Empty, tag)
        {
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key,
                                           ValidationResults validationResults)
        {
            // No other check is made, so any value that IsNull does not flag passes.
            if (objectToValidate.IsNull())
            {
                LogValidationResult(validationResults, Text.ValueCanNotBeNull, currentTarget, key);
            }
        }

        protected override string DefaultMessageTemplate
        {
            get
            {
                // No default template exists, because the only logged message is passed explicitly
                // above.
                return null;
            }
        }
    }
}
