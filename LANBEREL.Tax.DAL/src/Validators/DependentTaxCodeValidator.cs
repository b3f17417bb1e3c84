/*
 * Provides an attribute and validator for a tax office code that may be absent. Null passes, and
 * any other value must be exactly four digits, using the digit pattern inherited from
 * TaxCodeValidator. The error text comes from a resource.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DependentTaxCodeValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new DependentTaxCodeValidator(Tag);
        }
    }

    public class DependentTaxCodeValidator : Validators.TaxCodeValidator
    {
        public DependentTaxCodeValidator(string tag) : base(tag)
        {
        }

        /// <summary>
        /// This override accepts null, where the base class logs it as an error.
        /// </summary>
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate != null)
            {
                // For example, "7701" passes, "77A1" fails the pattern and "770" fails the length
                // check. An empty string matches the pattern but fails the length check.
                if (!_isNumeric.IsMatch(objectToValidate) || objectToValidate.Length != 4)
                    LogValidationResult(validationResults, Text.Error_FinalTaxCode_Incorrect, currentTarget, key);
            }
        }
    }
}
