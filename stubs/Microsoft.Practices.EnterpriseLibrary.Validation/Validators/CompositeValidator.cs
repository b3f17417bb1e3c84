// Stand-in replacement for the Enterprise Library 5 Validation Application Block
// (Microsoft.Practices.EnterpriseLibrary.Validation.Validators): how the validators of one member
// are joined.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    public enum CompositionType
    {
        /// <summary>Every validator must pass; each failure is reported.</summary>
        And,
        /// <summary>One passing validator is enough; otherwise a single failure is reported.</summary>
        Or
    }

    /// <summary>
    /// Joins the other validator attributes of the same member as its CompositionType says.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ValidatorCompositionAttribute : Attribute
    {
        public ValidatorCompositionAttribute(CompositionType compositionType)
        {
            CompositionType = compositionType;
        }

        public CompositionType CompositionType { get; private set; }

        public string Tag { get; set; }

        public string MessageTemplate { get; set; }
    }

    internal sealed class CompositeValidator : Validator
    {
        private readonly CompositionType compositionType;
        private readonly IList<Validator> validators;

        public CompositeValidator(CompositionType compositionType, IList<Validator> validators, string messageTemplate, string tag)
            : base(messageTemplate, tag)
        {
            this.compositionType = compositionType;
            this.validators = validators;
        }

        protected override string DefaultMessageTemplate
        {
            get { return "Значение не удовлетворяет ни одному из допустимых условий"; }
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (compositionType == CompositionType.And)
            {
                foreach (var validator in validators)
                {
                    validator.ValidateMember(objectToValidate, currentTarget, key, validationResults);
                }
                return;
            }

            foreach (var validator in validators)
            {
                var childResults = new ValidationResults();
                validator.ValidateMember(objectToValidate, currentTarget, key, childResults);
                if (childResults.IsValid)
                {
                    return;
                }
            }
            LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
        }
    }
}
