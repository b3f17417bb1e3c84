/*
 * Validates a full-name string only for companies whose TaxpayerType is one of the two individual
 * kinds, and other taxpayer types pass unchecked. A target that is not an ICompany is logged as an
 * error. Otherwise a null value is logged as a required field and an empty one as a bad length.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Validators
{
	public class EntrepreneurFullNameValidator : Validator<string>
	{
		public EntrepreneurFullNameValidator(string tag) : base(string.Empty, tag)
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

			if ((company.TaxpayerType != Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers) &&
                (company.TaxpayerType != Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers))
			{
				return;
			}

			if (objectToValidate == null)
			{
				LogValidationResult(validationResults, Text.RequiredField, currentTarget, key);
				return;
			}

			// Only the empty string fails this check, so a whitespace-only name such as " "
			// passes.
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
