/*
 * Validates a taxpayer number against the company it belongs to. The target must be an ICompany,
 * the trimmed value must be present, its length must match TaxpayerType (10 for an organization,
 * 12 for the two individual types), and its check digits must agree with a weighted sum.
 * DoValidate stops at the first failing step, so at most one result is logged per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InnValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new InnValidator(Tag);
        }
    }

    public class InnValidator : Validator<string>
    {
        private static System.Text.RegularExpressions.Regex _isLegalINN = new System.Text.RegularExpressions.Regex(@"^\s*([0-9]{1}[1-9]{1}|[1-9]{1}[0-9]{1})[0-9]{8}\s*$", System.Text.RegularExpressions.RegexOptions.Compiled);
		/// <summary>
		/// Twelve weights. The 10-digit check uses the last ten, and the 12-digit number is checked
		/// first with the last eleven and then with all twelve. The trailing 0 falls on the digit
		/// being checked, so that digit adds nothing to the sum.
		/// </summary>
		private static int[] factorInn = {3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8, 0};

        public InnValidator(string tag) : base(string.Empty, tag)
        {
		}


        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
			// Trimming first turns null into empty and stops surrounding spaces from counting
			// toward the length checks.
			objectToValidate = TrimOrDefault(objectToValidate);

			// The company check runs before the required-value check, so a wrong target type is
			// reported even for an empty value.
			var company = currentTarget as Entities.ICompany;

			if (company == null)
			{
				LogValidationResult(validationResults, Text.NotICompanySuccessor.SetParams(GetType().Name), currentTarget, key);
				return;
			}

            if (objectToValidate == null || objectToValidate.Length < 1)
            {
				LogValidationResult(validationResults, Text.RequiredField, currentTarget, key);
				return;
            }

			switch (company.TaxpayerType)
			{
				case Repository.Enums.TaxpayerTypeEnum.Organization:
					if (objectToValidate.Length != 10)
					{
						LogValidationResult(validationResults, Text.InvalidInnFieldLength, currentTarget, key);
						return;
					}

					if (!CheckINN(objectToValidate))
					{
						LogValidationResult(validationResults, Text.InvalidCheckSummInn, currentTarget, key);
						return;
					}
					
					break;

				case Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers:
                case Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers:
					if (objectToValidate.Length != 12)
					{
						LogValidationResult(validationResults, Text.InvalidInnFieldLength, currentTarget, key);
						return;
					}

					if (!CheckINN(objectToValidate))
					{
						LogValidationResult(validationResults, Text.InvalidCheckSummInn, currentTarget, key);
						return;
					}

					break;

				default:
					LogValidationResult(validationResults, "Не указан тип компании", currentTarget, key);
					break;
			}
		}


		protected override string DefaultMessageTemplate
		{
			get { return string.Empty; }
		}


		private string TrimOrDefault(string value)
		{
			if (value == null)
			{
				return string.Empty;
			}

			return value.Trim();
		}


		private bool CheckINN(string value)
		{
			// Rejects any character outside '0' to '9', so the int.Parse calls in CalcValidInn
			// cannot fail.
			if (value.Any(ch => ch < '0' || ch > '9'))
			{
				return false;
			}

			switch (value.Length)
			{
				case 10:
					// Example with 1234567894: weights 2,4,10,3,5,9,4,6,8,0 give
					// 2+8+30+12+25+54+28+48+72+0 = 279. 279 % 11 = 4, which equals the last digit,
					// so the number passes.
					return CalcValidInn(value, factorInn.Skip(2));

				case 12:
					// Weights from 7 onward check the eleventh digit. The full set then checks the
					// twelfth, but only if the first check passed.
					if (!CalcValidInn(value, factorInn.Skip(1)))
					{
						return false;
					}

					return CalcValidInn(value, factorInn);

				default:
					return false;
			}
		}


		private static Func<string, IEnumerable<int>, bool> CalcValidInn = (v, f) =>
		{
			// The queue hands out one weight per digit in order. count also limits Take, so the
			// compared digit is the last weighted one.
			var mask = new Queue<int>(f);
			var count = mask.Count();

			var result = v.Take(count).Aggregate(0, (sum, x) => sum += int.Parse(x.ToString())*mask.Dequeue());

			result = result % 11;

			// After % 11 only 10 can exceed 9, and 10 % 10 turns it into 0.
			if (result > 9)
			{
				result %= 10;
			}

			return result == int.Parse(v[count - 1].ToString());
		};
    }
}
