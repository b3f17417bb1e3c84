/*
 * Validates a string member as an Inn by delegating the check to the IsValidINN extension.
 * InnValidatorAttribute builds an InnValidatorValidator with its Tag and required flag. DoValidate
 * logs RequiredField for a null or empty value only when the member is required, and otherwise
 * logs InvalidCheckSummInn when the extension rejects the value.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class InnValidatorAttribute : ValidatorAttribute
    {
        readonly bool _isRequired;

        public InnValidatorAttribute(bool isRequired)
        {
            _isRequired = isRequired;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new InnValidatorValidator(Tag, _isRequired);
        }
    }

    public class InnValidatorValidator : Validator<string>
    {
        readonly bool _isRequired;

        public InnValidatorValidator(string tag, bool isRequired)
            : base(string.Empty, tag)
        {

            _isRequired = isRequired;

        }

        /// <summary>
        /// Messages come from the resources passed to LogValidationResult, so the default template
        /// stays empty.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }

        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key,
                                           ValidationResults validationResults)
        {
            // The value is not trimmed, so a whitespace-only string skips this blank check and
            // goes to IsValidINN.
            if (objectToValidate == null || objectToValidate.Length < 1)
            {
                if (_isRequired)
                {
                    LogValidationResult(validationResults, Resources.RequiredField, currentTarget, key);
                }
                return;
            }

            if (!objectToValidate.IsValidINN())
            {
                LogValidationResult(validationResults, Resources.InvalidCheckSummInn, currentTarget, key);
            }

        }
    }



}
