/*
 * Checks the validated string against the company's TaxpayerType. Organizations need exactly 13
 * digits, the two individual kinds need exactly 15, and any other type is reported as unspecified.
 * A non-ICompany target, or a null or empty value, is logged once and stops validation before the
 * type check.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Validators
{
	public class OgrnValidator : Validator<string>
	{
		/// <summary>
		/// Digits only, so the length check below counts digits.
		/// </summary>
		private static System.Text.RegularExpressions.Regex _isNumeric = new System.Text.RegularExpressions.Regex(@"^[0-9]*\z", System.Text.RegularExpressions.RegexOptions.Compiled);

		public OgrnValidator(string tag) : base(string.Empty, tag)
		{			
		}


		protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
		{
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
                   
                    // For example, "1234567890123" passes, while "12345678901a3" or any 12-digit
                    // value fails. Because of \z, a trailing newline also fails the digit check.
                    if (!_isNumeric.IsMatch(objectToValidate) || objectToValidate.Length != 13)
                    {
                        LogValidationResult(validationResults, "Некорректный формат поля \"ОГРН\"", currentTarget, key);
                        return;
                    }
                    break;


				case Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers:
                case Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers:
                    if (!_isNumeric.IsMatch(objectToValidate) || objectToValidate.Length != 15)
                    {
                        LogValidationResult(validationResults, "Некорректный формат поля \"ОГРНИП\"", currentTarget, key);
                        return;
                    }
                    break;

                default:
                    // Any TaxpayerType other than the three handled above lands here. Nothing
                    // follows the switch, so this branch needs no return.
                    LogValidationResult(validationResults, "Не указан тип компании", currentTarget, key);
                    break;
			}
		}


		protected override string DefaultMessageTemplate
		{
			get { return string.Empty; }
		}
	}
}
