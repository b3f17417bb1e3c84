using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Вычисление значений непосредственым воздейсвием на свойства объекта
    /// замена - TargetExtractValue
    /// </summary>
    public abstract class ReflectionExtractValue : ReflectionEvaluateObject
    {
        /// <summary>
        /// Извлечение значения параметра
        /// </summary>
        /// <returns></returns>
        protected object ExtractValue()
        {
            // Walks every part of the property path except the last one. A null owner
            // short-circuits the walk to null.
            var objInfo = base.GetPropertyValue();
            if (objInfo.Value == null)
            {
                return null;
            }
            // The last path part is read by reflection from the owner that was found.
            return GetPropertyByName(objInfo.Value, _propertyParts[_propertyParts.Length - 1]).GetValue(objInfo.Value, null);
        }
    }
}
