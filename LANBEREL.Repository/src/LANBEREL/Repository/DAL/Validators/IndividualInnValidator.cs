/*
 * Validates a string member as a 12-digit individual Inn. The attribute builds an
 * IndividualInnValidator with its Tag and required flag. DoValidate trims the value, reports a
 * blank only when the member is required, then checks the length and two weighted checksums. Each
 * failed check logs its own result, so one value can get several messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.Repository.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class IndividualInnValidatorAttribute : ValidatorAttribute
    {
        readonly bool _isRequired;

        public IndividualInnValidatorAttribute(bool isRequired)
        {
            _isRequired = isRequired;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new IndividualInnValidator(Tag, _isRequired);
        }
    }

    public class IndividualInnValidator : Validator<string>
    {
        readonly bool _isRequired;

        /// <summary>
        /// Both checksum passes use this table. Without its first weight it checks the 11th digit,
        /// and in full it checks the 12th. The trailing 0 keeps each check digit out of its own
        /// sum.
        /// </summary>
        private static int[] factorInn = { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8, 0 };

        /// <summary>
        /// Sums the first maskCount digits times their weights and takes the sum mod 11, mapping 10
        /// to 0. Example: a sum of 120 gives 120 % 11 = 10, which becomes 0, so the checked digit
        /// must be 0. The weight queue is rebuilt on every call because Dequeue consumes it.
        /// </summary>
        private static Func<string, IEnumerable<int>, bool> CalcValidInn = (v, f) =>
        {
            var mask = new Queue<int>(f);

            int maskCount = mask.Count();

            int i = v.Take(maskCount)
                     .Aggregate(0, (sum, x) => sum += Int32.Parse(x.ToString()) * mask.Dequeue()) % 11;
            if (i > 9)
            {
                i %= 10;
            }
            return i == Int32.Parse(v[maskCount - 1].ToString());
        };

        public IndividualInnValidator(string tag, bool isRequired)
            : base(string.Empty, tag)
        {

            _isRequired = isRequired;

        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key,
                                           ValidationResults validationResults)
        {
            // A null value becomes empty, and a whitespace-only value counts as blank after
            // trimming.
            objectToValidate = TrimOrDefault(objectToValidate);
            if (objectToValidate == null || objectToValidate.Length < 1)
            {
                if (_isRequired)
                {
                    LogValidationResult(validationResults, Resources.RequiredField, currentTarget, key);
                }
                return;
            }

            // Logging here does not return, and CheckINN also fails for any length other than 12,
            // so such a value gets both the length and the checksum results.
            if (objectToValidate.Length != 12)
            {
                LogValidationResult(validationResults, Resources.InvalidInnFieldLength, currentTarget, key);
            }

            if (!CheckINN(objectToValidate))
            {
                LogValidationResult(validationResults, Resources.InvalidCheckSummInn, currentTarget, key);
            }

        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }

        string TrimOrDefault(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            return value.Trim();
        }

        /// <summary>
        /// Non-digits are rejected before Int32.Parse sees them. The 11th-digit check runs first
        /// and stops the method on failure.
        /// </summary>
        bool CheckINN(string value)
        {
            var n = value.Length;
            if (n == 12)
            {
                if (!value.All(c => c >= '0' && c <= '9'))
                {
                    return false;
                }
                if (!CalcValidInn(value, factorInn.Skip(1)))
                {
                    return false;
                }
                return CalcValidInn(value, factorInn);
            }
            return false;
        }
    }

}
