/*
 * Attribute that attaches RegNumberValidator to a property or field, forwarding the attribute's
 * Tag to each validator it creates.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System;

namespace LANBEREL.Pfr.DAL.Validators
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class RegNumberValidatorAttribute : ValidatorAttribute
	{
		protected override Validator DoCreateValidator(Type targetType)
		{
			return new RegNumberValidator(Tag);
		}
	}
}
