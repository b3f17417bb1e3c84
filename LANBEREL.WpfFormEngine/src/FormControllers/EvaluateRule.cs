/*
 * Passes according to the evaluated value, cast to bool: for an IEvaluate its function's Value,
 * otherwise the value itself.
 */
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	public class EvaluateRule : EvaluateObject, ISettersRule, ISetParent {
		
		public bool Check() {
			var value = GetEvaluate();
			if ( value is IEvaluate) {
				return (bool)((IEvaluate)value).Function.Value;
			} else {
				return (bool)value;
			}
		}
	}
}
