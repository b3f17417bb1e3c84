/*
 * Converts setting values to and from strings with System.Convert.ChangeType, so T must be a type
 * Convert supports. Failures surface as ChangeType's exceptions, and the static ChangeType builds
 * an instance to reach the private generic helper.
 */
using LANBEREL.Utility.IO;

namespace LANBEREL.Infrastructure.DAL.SettingsConverters
{
	internal class DefaultSettingsConverter<T> : ISettingsConverter<T>
	{
		public static T ChangeType(object value)
		{
			var converter = new DefaultSettingsConverter<T>();
			
			return converter.ChangeType<T>(value);
		}


		public T Convert(string entity)
		{
			return ChangeType<T>(entity);
		}


		public string ConvertBack(T entity)
		{
			return ChangeType<string>(entity);
		}


		private TTargetType ChangeType<TTargetType>(object value)
		{
			return (TTargetType) System.Convert.ChangeType(value, typeof (TTargetType));
		}
	}
}
