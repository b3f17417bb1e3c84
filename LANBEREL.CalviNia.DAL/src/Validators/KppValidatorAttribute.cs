/*
 * Attribute that attaches KppValidator to a property or field, at most once per member, passing
 * its Tag on to the validator.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.CalviNia.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class KppValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new KppValidator(Tag);
        }
    }
}
