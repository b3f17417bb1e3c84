/*
 * Extensions for Enterprise Library ValidationResults that select the results whose Key matches
 * the name GetPropetyName takes from an expression, or join all messages into one string.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using LANBEREL.Utility.Reflection;
using System;

namespace LANBEREL.Utility.Extensions.Validation
{
	public static class ValidationResultExtension
	{
		public static IEnumerable<ValidationResult> GetValidationResultsFor(this ValidationResults results, Expression<Func<object>> expressionProperty)
		{
			return results.Where(e => e.Key == expressionProperty.GetPropetyName());
		}

		public static string ToString(this ValidationResults results)
		{
			// Valid gives an empty string and one result gives its bare message, while messages A
			// and B give "1. A" and "2. B", each on its own line.
			if (results.IsValid) return "";
			if (results.Count == 1)
				return results.First().Message;
			else
			{
				var builder = new StringBuilder();
				int i = 1;
				foreach (var result in results)
				{
					builder.AppendLine(i++ + ". " + result.Message);
				}
				return builder.ToString();
			}
		}
	}		
}
