using System;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Infrastructure;

namespace LANBEREL.Infrastructure.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InnValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new InnValidator(Tag);
        }
    }

    /// <summary>
    /// Checks only that the value is numeric and fits in a ulong. It does not check length or check
    /// digits. A null value is skipped.
    /// </summary>
    public class InnValidator : Validator<string>
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="InnValidator"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        public InnValidator(string tag)
            : base(string.Empty, tag)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate != null)
            {
                ulong clearInnValue;
                // TryParse also rejects values above ulong.MaxValue and, under the default number
                // styles, an empty string.
                if (!Text.IsNumeric(objectToValidate) || !ulong.TryParse(objectToValidate, out clearInnValue))
                    base.LogValidationResult(validationResults,
                                             string.Format(CultureInfo.CurrentUICulture, getMessageTemplate(), Text.ValidatorInn_WrongINN,
                                                           key), currentTarget, string.Empty);
                    
            }
        }
        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }
}
