using System;
using System.Collections.Generic;
using System.Reflection;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	/// <summary>
	/// Объект, который находит свойство по пути через отражение
	/// </summary>
	public abstract class ReflectionEvaluateObject : EvaluateObject {
		protected string[] _propertyParts;
		private string _property;

		public string Property {
			get { return _property; }
			set { SetProperty(value); }
		}

		/// <summary>
		/// возвращает последнее пройденное свойство и объект, которому принадлежит искомое свойство
		/// </summary>
		/// <returns></returns>
		protected KeyValuePair<PropertyInfo, object> GetPropertyValue() {
			object currentValue = GetEvaluate();
			PropertyInfo propInfo = null;
			for (int i = 0; i < _propertyParts.Length - 1; i++) {
				propInfo = GetPropertyByName(currentValue, _propertyParts[i]);
				// Always true inside the loop, since i stops before the last index.
				if (i != _propertyParts.Length - 1) {
					currentValue = propInfo.GetValue(currentValue, null);
					// A null step ends the walk early; callers then get a null owner.
					if (currentValue == null) {
						break;
					}
				}
			}
			return new KeyValuePair<PropertyInfo, object>(propInfo, currentValue);
		}

		#region UTILITE

		/// <summary>
		/// поиск данного свойства
		/// </summary>
		/// <param name="currentValue"></param>
		/// <param name="item"></param>
		/// <returns></returns>
		protected static PropertyInfo GetPropertyByName(object currentValue, string item) {
			// Looks up public instance properties only; a missing name throws instead of returning
			// null.
			var propInfo = currentValue.GetType().GetProperty(item);
			if (propInfo == null) {
				throw new Exception(string.Format("Свойство '{0}' не найдено", item));
			}
			return propInfo;
		}

		private void SetProperty(string value) {
			_property = value;
			// "Address.City" splits into {"Address","City"}: Address is read, City is the property
			// written or read.
			_propertyParts = _property.Split('.');
		}

		#endregion
	}
}
