/*
 * Enterprise Library validator that returns without a result when IsNull is true for the value.
 * Any other string must match three digits, a hyphen and three digits, or one fixed message is
 * logged.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Pfr.Repository.CommonTypes;
using System.Text.RegularExpressions;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.Pfr.DAL.Validators
{
	public class DepCodeValidator : Validator<String>
	{
		private PfrDepCodeFactory DepCodeFactory;
		/// <summary>
		/// The pattern is anchored at both ends: "123-456" passes, while "123456" and "123-4567"
		/// fail.
		/// </summary>
		private static Regex _pfrDepartmentRegNumberExp = new Regex(@"^\d{3}[-]{1}\d{3}$");

		public DepCodeValidator(String tag)
			: base(String.Empty, tag)
		{
			DepCodeFactory = new PfrDepCodeFactory();
		}

		protected override void DoValidate(String objectToValidate, Object currentTarget, String key, ValidationResults validationResults)
		{
			if (objectToValidate.IsNull())
				return;

			if (!_pfrDepartmentRegNumberExp.IsMatch(objectToValidate))
				LogValidationResult(validationResults, "Неверный регистрационный номер", currentTarget, key);
		}

		protected override string DefaultMessageTemplate
		{
			get { return "Неверный регистрационный номер"; }
		}
	}
}
