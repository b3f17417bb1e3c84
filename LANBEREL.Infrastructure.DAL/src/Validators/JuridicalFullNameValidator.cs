/*
 * Validates a full-name string only when the company's TaxpayerType is Organization, and other
 * types pass unchecked. A non-ICompany target is logged as an error. Otherwise a null value is
 * reported as required and an empty string as a bad length.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Validators
{
	public class JuridicalFullNameValidator : Validator<string>
	{
		public JuridicalFullNameValidator(string tag) : base(string.Empty, tag)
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

			if (company.TaxpayerType != Repository.Enums.TaxpayerTypeEnum.Organization)
			{
				return;
			}

			if (objectToValidate == null)
			{
				LogValidationResult(validationResults, "Обязательное поле", currentTarget, key);
				return;
			}

			// Only the empty string fails this check, so whitespace-only names pass.
			if (objectToValidate.Length < 1)
			{
				LogValidationResult(validationResults, "Некорректная длина", currentTarget, key);
				return;
			}
		}


		protected override string DefaultMessageTemplate
		{
			get { return string.Empty; }
		}
	}
}
