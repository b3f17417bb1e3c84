// Stand-in replacement for the Enterprise Library 5 Validation Application Block
// (Microsoft.Practices.EnterpriseLibrary.Validation.Validators): the pattern check.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class RegexValidatorAttribute : ValueValidatorAttribute
    {
        private readonly string pattern;

        /// <summary>
        /// This stub's attribute takes only a pattern. The library's RegexValidatorAttribute also
        /// accepts RegexOptions and a pattern resource name, and neither is available here.
        /// </summary>
        public RegexValidatorAttribute(string pattern)
        {
            this.pattern = pattern;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new RegexValidator(pattern, Negated);
        }
    }

    /// <summary>
    /// Passes a string that the pattern matches; null fails (a negated check passes it).
    /// Template placeholders: {0} value, {1} key, {2} tag, {3} pattern.
    /// </summary>
    public class RegexValidator : ValueValidator<string>
    {
        private readonly Regex regex;

        public RegexValidator(string pattern, bool negated)
            : base(null, null, negated)
        {
            regex = new Regex(pattern);
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return "Значение не соответствует шаблону {3}"; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return "Значение не должно соответствовать шаблону {3}"; }
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            bool matches = objectToValidate != null && regex.IsMatch(objectToValidate);
            if (matches == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag, regex);
        }
    }
}
