/*
 * Reads a public instance property by name through reflection and casts the result to T.
 */
using System.Reflection;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	public static class ReflectionExtensions
	{
		public static T GetProperty<T>(this object item, string expression)
		{
			return (T)item.GetType().GetProperty(expression).GetValue(item, BindingFlags.Instance | BindingFlags.GetProperty, null, null, null);
		}
	}
}
