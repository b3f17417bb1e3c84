/*
 * Validator that logs one fixed format message when the string is null or when
 * PfrRegNumberFactory.CanParce rejects it. The null check comes first, so CanParce is never called
 * with null.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Pfr.Repository.CommonTypes;
using System;

namespace LANBEREL.Pfr.DAL.Validators
{
	public class RegNumberValidator : Validator<string>
	{
		PfrRegNumberFactory RegNumberFactory;

		public RegNumberValidator(string tag)
			: base(string.Empty, tag)
		{
			RegNumberFactory = new PfrRegNumberFactory();
		}

		protected override void DoValidate(string objectToValidate, Object currentTarget, String key, ValidationResults validationResults)
		{
			if (objectToValidate == null ||
				!RegNumberFactory.CanParce(objectToValidate))
				LogValidationResult(validationResults, "Код органа не соответствует формату (ххх-ххх)", currentTarget, key);

		}

		protected override string DefaultMessageTemplate
		{
			get { return "Код органа не соответствует формату (ххх-ххх)"; }
		}
	}
}
