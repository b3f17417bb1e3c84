// Stand-in replacement for the Enterprise Library 5 Validation Application Block
// (Microsoft.Practices.EnterpriseLibrary.Validation.Validators): the string length check.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class StringLengthValidatorAttribute : ValueValidatorAttribute
    {
        private readonly int lowerBound;
        private readonly int upperBound;

        public StringLengthValidatorAttribute(int upperBound)
            : this(0, upperBound)
        {
        }

        /// <summary>
        /// Both bounds are always inclusive in this stub. The library's attribute also takes
        /// RangeBoundaryType values that can make either bound exclusive or ignored.
        /// </summary>
        public StringLengthValidatorAttribute(int lowerBound, int upperBound)
        {
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new StringLengthValidator(lowerBound, upperBound, Negated);
        }
    }

    /// <summary>
    /// Passes a string whose length lies in [lowerBound, upperBound]; null has no length and
    /// fails (a negated check passes it). Template placeholders: {0} value, {1} key, {2} tag,
    /// {3} lower bound, {4} upper bound.
    /// </summary>
    public class StringLengthValidator : ValueValidator<string>
    {
        private readonly int lowerBound;
        private readonly int upperBound;

        public StringLengthValidator(int lowerBound, int upperBound, bool negated)
            : base(null, null, negated)
        {
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return "Длина значения должна быть от {3} до {4} символов"; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return "Длина значения не должна быть от {3} до {4} символов"; }
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            bool inRange = objectToValidate != null
                && objectToValidate.Length >= lowerBound && objectToValidate.Length <= upperBound;
            if (inRange == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag, lowerBound, upperBound);
        }
    }
}
