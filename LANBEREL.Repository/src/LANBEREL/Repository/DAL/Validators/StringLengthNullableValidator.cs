/*
 * Length validator that treats null and empty as absent: they fail only when a positive lower
 * bound applies, while other strings must fall within the bounds. The attribute stores the bounds
 * and an isLowerNotNeed flag and hands them, with its Negated setting, to the validator. The
 * validator puts the bounds in order and builds messages whose field name comes from the key or
 * the Tag.
 */
using System;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public class StringLengthNullableValidatorAttribute : ValueValidatorAttribute
    {
        private int lowerBound;
        private int upperBound;
        private bool isLowerNotNeed;

        /// <summary>
        /// Upper bound only: the lower bound is 0, so an empty value passes unless the check is
        /// negated.
        /// </summary>
        public StringLengthNullableValidatorAttribute(int upperBound)
            : this(0, upperBound)
        {
        }

        /// <summary>
        /// Leaves isLowerNotNeed false, so with a positive lower bound an empty value fails.
        /// </summary>
        public StringLengthNullableValidatorAttribute(int lowerBound, int upperBound)
        {
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
        }

        /// <summary>
        /// Setting isLowerNotNeed to true lets null or empty pass even when lowerBound is positive,
        /// while non-empty values still need at least lowerBound characters.
        /// </summary>
        public StringLengthNullableValidatorAttribute(int lowerBound, int upperBound, bool isLowerNotNeed)
        {
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
            this.isLowerNotNeed = isLowerNotNeed;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new StringLengthNullableValidator(lowerBound, upperBound, Negated, isLowerNotNeed);
        }
    }

    public class StringLengthNullableValidator : ValueValidator<string>
    {
        private int lowerBound;
        private int upperBound;
        private bool isLowerNotNeed;

        protected override string DefaultNonNegatedMessageTemplate
        {
            get
            {
                // With no positive lower bound, only the maximum is mentioned. The first pass puts
                // {1} (the key) or {2} (the Tag) in place of the field name, and the doubled
                // braces leave {3} and {4} for GetMessage.
                if (this.lowerBound < 1)
                    return ("Длина поля \"{0}\" должна быть не больше {{4}} символов").SetParams(this.Tag.IsNullEmptyOrWhiteSpace() ? "{1}" : "{2}");

                return ("Длина поля \"{0}\" должна быть от {{3}} до {{4}} символов").SetParams(this.Tag.IsNullEmptyOrWhiteSpace() ? "{1}" : "{2}");
            }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get
            {
                if (this.lowerBound < 1)
                    return ("Длина поля \"{0}\" должна быть больше {{4}} символов").SetParams(this.Tag.IsNullEmptyOrWhiteSpace() ? "{1}" : "{2}");
                return ("Длина поля \"{0}\" должна быть менее {{3}} и более {{4}} символов").SetParams(this.Tag.IsNullEmptyOrWhiteSpace() ? "{1}" : "{2}");
            }
        }

        public StringLengthNullableValidator(int upperBound)
            : this(upperBound, false)
        {
        }

        public StringLengthNullableValidator(int upperBound, string tag)
            : this(0, upperBound, tag)
        {
        }

        public StringLengthNullableValidator(int upperBound, bool negated)
            : this(0, upperBound, negated)
        {
        }

        public StringLengthNullableValidator(int lowerBound, int upperBound)
            : this(lowerBound, upperBound, false)
        {
        }

        public StringLengthNullableValidator(int lowerBound, int upperBound, string tag)
            : this(lowerBound, upperBound, tag, null, false)
        {
        }

        public StringLengthNullableValidator(int lowerBound, int upperBound, bool negated)
            : this(lowerBound, upperBound, null, null, negated)
        {
        }

        /// <summary>
        /// The only validator constructor that sets isLowerNotNeed; every other path leaves it
        /// false.
        /// </summary>
        public StringLengthNullableValidator(int lowerBound, int upperBound, bool negated, bool isLowerNotNeed)
            : this(lowerBound, upperBound, null, null, negated)
        {
            this.isLowerNotNeed = isLowerNotNeed;
        }
        
        public StringLengthNullableValidator(int lowerBound, int upperBound, string tag, string messageTemplate, bool negated)
            : base(messageTemplate, tag, negated)
        {
            // Bounds given in reverse are swapped, so (10, 5) stores 5 and 10; equal bounds stay
            // as given.
            if (lowerBound < upperBound)
            {
                this.lowerBound = lowerBound;
                this.upperBound = upperBound;
            }
            else
            {
                this.lowerBound = upperBound;
                this.upperBound = lowerBound;
            }
        }
        
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // Empty fails only for a positive lower bound without isLowerNotNeed; non-empty fails
            // outside [lowerBound, upperBound] inclusive. Negated inverts the outcome.
            if (((objectToValidate.IsNullEmpty() && lowerBound > 0 && !isLowerNotNeed)
                || (!objectToValidate.IsNullEmpty() && (objectToValidate.Length < lowerBound || objectToValidate.Length > upperBound))) != Negated)
            {
                // With bounds 3 and 10 and no flags, empty fails, "ab" fails, "abcdef" passes, and
                // an eleven-character string fails; with Negated set, each outcome flips.
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            // The argument order fixes the template indexes: 0 is the value, 1 the key, 2 the Tag,
            // 3 lowerBound and 4 upperBound.
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, new object[] { objectToValidate, key, this.Tag, this.lowerBound, this.upperBound });
        }
    }
}
