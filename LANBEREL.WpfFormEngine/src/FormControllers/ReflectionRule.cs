using System.Windows;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	public class ReflectionRule : ReflectionExtractValue, ISettersRule, ISetParent {

		/// <summary>
		///  Метод, который возвращает результат проверки 
		/// </summary>
		/// <returns></returns>
		public bool Check() {
			// The extracted value must be a bool, or the cast throws.
			return (bool)ExtractValue();
		}

	
	}
}
