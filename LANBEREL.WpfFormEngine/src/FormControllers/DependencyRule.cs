/*
 * Passes when the boolean Property on the evaluated DependencyObject is true; both casts throw
 * otherwise.
 */
using System.Windows;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	public class DependencyRule : EvaluateObject, ISettersRule , ISetParent{

		public DependencyProperty Property { get; set; }

		public bool Check() {
			return (bool)((DependencyObject)GetEvaluate()).GetValue(Property);
		}

	}
}
