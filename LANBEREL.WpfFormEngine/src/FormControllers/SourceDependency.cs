using System.Windows;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	/// <summary>
	/// Источник данных, основанный на DependencyPropery
	/// </summary>
	/// <remarks>
	/// Класс не смосит статический характер, является частью
	/// двухстороннего доступа к значениям
	/// </remarks>
	/// Свойства не регистрируются, так как Prism позволяет
	/// отслеживать изменения на уровне элементов (биндинг на DependencyPropery - уже отслеживание изменений)
	public class  SourceDependency : EvaluateObject, ISettersSource, ISetParent {

		public DependencyProperty Property { get; set; }

		#region I S E T T E R S O U R C E  I M P L E M E N T

		/// <summary>
		/// Метод, который возвращает результат выполнения доступа к свойствам DO
		/// </summary>
		/// <returns></returns>
		public object GetValue() {
			// The evaluated object must be a DependencyObject, or the cast throws.
			return ((DependencyObject)GetEvaluate()).GetValue(Property);
		}
		#endregion
	}
}
