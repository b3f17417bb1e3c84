/*
 * Writes a value to the last property of a dotted Property path on the evaluated object, reaching
 * it by reflection.
 */
using LANBEREL.WpfFormEngine.ExecutionForms;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	class ReflectionTarget : ReflectionEvaluateObject, ISettersTarget, ISetParent{
	

		/// <summary>
		/// Метод, который изменяет значение свойств
		/// </summary>
		/// <param name="value"></param>
		public void SetValue(object value) {

			var propInfo = GetPropertyValue();
			
			// A null object midway along the path turns the write into a silent no-op.
			if ( propInfo.Value == null) {	return; }

			var lastProp = GetPropertyByName(propInfo.Value, _propertyParts[_propertyParts.Length - 1]);
			lastProp.SetValue(propInfo.Value, value, null);
		}
	}
}
