using LANBEREL.WpfFormEngine.ExecutionForms;
using System.Windows;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	/// <summary>
	/// Цель, которая изменяет свойства DependencyProperty
	/// </summary>
	public class TargetDependency : EvaluateObject, ISettersTarget, ISetParent {

		public DependencyProperty Property {	get; set; }

		#region I S E T T E R T A R G E T  M E M B E R S

		/// <summary>
		/// Метод, который изменяет значение DependencyProperty
		/// </summary>
		/// <param name="obj"></param>
		public void SetValue(object obj) {
			((DependencyObject)GetEvaluate()).SetValue(Property, obj);
		}
		#endregion

	}
}
