/*
 * An Enterprise Library validator for registration numbers. The attribute builds a
 * RegNumberValidator that carries the attribute's Tag, and DoValidate logs one fixed failure
 * message when the value is null or PribevioRegNumberFactory cannot parse it.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Pribevio.Repository.CommonTypes;
using System;

namespace LANBEREL.Pribevio.DAL.Validators
{
	/// <summary>
	/// Validates that a string is a registration number that PribevioRegNumberFactory can parse.
	/// </summary>
	public class RegNumberValidator : Validator<string>
	{
		private PribevioRegNumberFactory RegNumberFactory;
		public RegNumberValidator(string tag)
			: base(string.Empty, tag)
		{
			RegNumberFactory = new PribevioRegNumberFactory();
		}

		protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
		{
			// Null is checked first, so CanParce is never called with null, and a null value is
			// reported as invalid rather than skipped.
			if (objectToValidate == null || !RegNumberFactory.CanParce(objectToValidate))
			{
				LogValidationResult(validationResults, "Рег номер не соответствует формату", currentTarget, key);
			}
		}

		/// <summary>
		/// This returns null because the failure message is passed directly to LogValidationResult.
		/// </summary>
		protected override string DefaultMessageTemplate
		{
			get { return null; }
		}
	}

	/// <summary>
	/// Only one instance is allowed per field or property, and it is inherited by overriding
	/// members.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class RegNumberValidatorAttribute : ValidatorAttribute
	{
		protected override Validator DoCreateValidator(Type targetType)
		{
			return new RegNumberValidator(this.Tag);
		}
	}
}
