// Stand-in replacement for the Enterprise Library 5 Validation Application Block
// (Microsoft.Practices.EnterpriseLibrary.Validation.Validators): the required-value check.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class NotNullValidatorAttribute : ValueValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new NotNullValidator(Negated);
        }
    }

    /// <summary>
    /// Fails on null (or, negated, on anything but null).
    /// </summary>
    public class NotNullValidator : Validator
    {
        public NotNullValidator(bool negated)
            : base(null, null)
        {
            Negated = negated;
        }

        public bool Negated { get; private set; }

        /// <summary>
        /// These default messages are fixed strings in this stub. The library's NotNullValidator
        /// takes its default messages from its own resource strings.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return Negated ? "Значение должно быть пустым" : "Значение не указано"; }
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if ((objectToValidate == null) != Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }
    }
}
