/*
 * Provides a string validator whose check records no results, so every value passes, including
 * null and empty. Its default message template is empty.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Validators
{
    public class PhoneNumberValidator : Validator<string>
    {
        public PhoneNumberValidator(string tag) : base(string.Empty, tag)
        {			
        }


        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
        }


        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }
}
