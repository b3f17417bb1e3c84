/*
 * Attribute that lets a property or field be checked by DepCodeValidator, passing the attribute's
 * Tag through to each validator it creates.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System;

namespace LANBEREL.Pfr.DAL.Validators
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class DepCodeValidatorAttribute : ValidatorAttribute
	{
		protected override Validator DoCreateValidator(Type targetType)
		{
			return new DepCodeValidator(Tag);
		}
	}
}
