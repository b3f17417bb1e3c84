using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	/// <summary>
	/// Источник данных, основанный на отражении
	/// </summary>
	/// Обычный класс - как раз таки отношения к DependencyPropery не имеет.
	public class ReflectionSource : ReflectionExtractValue, ISettersSource, ISetParent {

		#region I S E T T E R S O U R C E  - M E M B E R S

		/// <summary>
		/// Метод, который возвращает результат выполнения доступа к свойствам Объекта
		/// </summary>
		/// <returns></returns>
		public object GetValue() {
			// Reads the property path through reflection on the evaluated object.
			return ExtractValue();
		}

		#endregion
    
	}
}
