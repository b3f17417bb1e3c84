// Stand-in replacement for the Enterprise Library 5 Validation Application Block
// (Microsoft.Practices.EnterpriseLibrary.Validation.Validators): the attribute base classes that
// put validators on members.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Declares a validator on a property or field. Tag and MessageTemplate, when set, override
    /// those the created validator has.
    /// </summary>
    public abstract class ValidatorAttribute : Attribute
    {
        public string Tag { get; set; }

        public string MessageTemplate { get; set; }

        internal Validator CreateValidator(Type targetType)
        {
            Validator validator = DoCreateValidator(targetType);
            if (MessageTemplate != null)
            {
                validator.MessageTemplate = MessageTemplate;
            }
            if (Tag != null)
            {
                validator.Tag = Tag;
            }
            return validator;
        }

        protected abstract Validator DoCreateValidator(Type targetType);
    }

    /// <summary>
    /// Attribute of a validator whose check can be reversed.
    /// </summary>
    public abstract class ValueValidatorAttribute : ValidatorAttribute
    {
        public bool Negated { get; set; }
    }
}
