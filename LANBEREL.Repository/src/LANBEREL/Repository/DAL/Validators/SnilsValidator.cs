/*
 * Enterprise Library validator for SNILS text written as 123-456-789 64 or 123-456-789-64.
 * VerifySNILS checks presence, format, the lower number bound, repeated digits and the checksum,
 * and returns a resource message on the first failure or null when all pass. DoValidate logs that
 * message, and the attribute creates the validator with its required flag.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.DAL.Validators
{
    public class SnilsValidator : Validator<string>
    {
        private readonly bool _isRequired;
        public const string SNILSRegularExpression = "[0-9]{3}-[0-9]{3}-[0-9]{3}[ -][0-9]{2}";

        public SnilsValidator(string tag, bool isRequired)
            : base(String.Empty, tag)
        {
            _isRequired = isRequired;
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var errorMessage = VerifySNILS(objectToValidate);
            if(!errorMessage.IsNullEmpty())
                LogValidationResult(validationResults, errorMessage, currentTarget, key);
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
        
        public string VerifySNILS(string SNILS)
        {
            // Missing input is an error only when the value is required, and it then reports the
            // same checksum-error resource as every other failure.
            if (string.IsNullOrEmpty(SNILS))
            {
                if (_isRequired)
                    return Resources.SnilsCheckSumError;
                return null;
            }

            // The match is anchored to the whole string, so the substrings below start at
            // position 0.
            if (!Regex.IsMatch(SNILS, "^" + SNILSRegularExpression + "$"))
                return Resources.SnilsCheckSumError;
            
            
            // The first eleven characters are the three hyphenated groups; removing the hyphens
            // leaves nine digits, for example 123456789.
            var snilsString = SNILS.Substring(0, 11).Replace("-", string.Empty);

            if (Convert.ToInt32(snilsString) <= 1001998)  // snils checksum valid only for 001-001-998 and higher numbers
                return Resources.SnilsCheckSumError;

            var kontSum = 0;                          // выполняем проверку контрольной суммы
            // One loop serves two checks: i is the digit tested for three in a row (0 to 9), and
            // it is also the position weighted 9 down to 1 (the tenth pass adds nothing).
            for (var i = 0; i <= 9; i++)
            {
                if(snilsString.ToString().Contains(String.Format("{0}{0}{0}", i)))
                    return Resources.SnilsCheckSumError;

                kontSum += i < 9? Convert.ToInt32(snilsString.Substring(i, 1)) * (9 - i): 0;
            }

            
            // Sums of 100 or 101 become 0, and larger sums are taken modulo 101, repeating until
            // the value is below 100. For 123456789 the sum is 165, which becomes 64.
            while (kontSum >= 100)
            {
                if (kontSum == 100 || kontSum == 101)
                    kontSum = 0;
                else if (kontSum > 101)
                    kontSum = kontSum % 101;
            }

            // Zero-pads to two digits, so 7 compares as 07 against the two characters after the
            // separator at index 11.
            if (kontSum.ToString("00") != SNILS.Substring(12))
                return Resources.SnilsCheckSumError;
         
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SnilsValidatorAttribute : ValidatorAttribute
    {
        private readonly bool _isRequired;

        public SnilsValidatorAttribute(bool isRequired = true)
        {
            _isRequired = isRequired;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new SnilsValidator(Tag, _isRequired);
        }
    }
}
