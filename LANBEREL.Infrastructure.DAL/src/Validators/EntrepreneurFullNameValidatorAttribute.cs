/*
 * Lets a property or field be marked for EntrepreneurFullNameValidator, and passes the attribute's
 * Tag to each validator it creates.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.Infrastructure.DAL.Validators
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class EntrepreneurFullNameValidatorAttribute : ValidatorAttribute
	{
		protected override Validator DoCreateValidator(Type targetType)
		{
			return new EntrepreneurFullNameValidator(Tag);
		}
	}
}
