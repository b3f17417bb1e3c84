// Stand-in replacement for the Enterprise Library 5 Validation Application Block
// (Microsoft.Practices.EnterpriseLibrary.Validation): the validator base classes that the
// product's own validators derive from.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Checks one value and logs a ValidationResult for each failure.
    /// </summary>
    public abstract class Validator
    {
        private string messageTemplate;

        protected Validator(string messageTemplate, string tag)
        {
            this.messageTemplate = messageTemplate;
            Tag = tag;
        }

        /// <summary>
        /// Copied into every result this validator logs, so results can be filtered by it.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// The given template, or DefaultMessageTemplate when none (or an empty one) was given.
        /// </summary>
        public string MessageTemplate
        {
            get { return string.IsNullOrEmpty(messageTemplate) ? DefaultMessageTemplate : messageTemplate; }
            set { messageTemplate = value; }
        }

        protected abstract string DefaultMessageTemplate { get; }

        /// <summary>
        /// Validates target as a whole value: it is both the value and the current target.
        /// </summary>
        public ValidationResults Validate(object target)
        {
            var results = new ValidationResults();
            DoValidate(target, target, null, results);
            return results;
        }

        internal void ValidateMember(object value, object currentTarget, string key, ValidationResults validationResults)
        {
            DoValidate(value, currentTarget, key, validationResults);
        }

        protected abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        protected void LogValidationResult(ValidationResults validationResults, string message, object target, string key)
        {
            validationResults.AddResult(new ValidationResult(message, target, key, Tag, this));
        }

        /// <summary>
        /// Fills the template: {0} value, {1} key, {2} tag.
        /// </summary>
        protected virtual string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag);
        }
    }

    /// <summary>
    /// Validator for values of type T; a null value reaches DoValidate as default(T), a value of
    /// another type fails without calling it.
    /// </summary>
    public abstract class Validator<T> : Validator
    {
        protected Validator(string messageTemplate, string tag)
            : base(messageTemplate, tag)
        {
        }

        protected sealed override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate != null && !(objectToValidate is T))
            {
                LogValidationResult(validationResults,
                    string.Format(CultureInfo.CurrentCulture, "Значение типа {0} не может быть проверено как {1}", objectToValidate.GetType().FullName, typeof(T).FullName),
                    currentTarget, key);
                return;
            }
            DoValidate(objectToValidate == null ? default(T) : (T)objectToValidate, currentTarget, key, validationResults);
        }

        protected abstract void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults);
    }
}
