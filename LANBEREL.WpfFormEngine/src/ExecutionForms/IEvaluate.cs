/*
 * View-mode contract extended with an evaluator function and an InitFunction method.
 */
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.ExecutionForms {
	public interface IEvaluate : IFormViewMode {
		IEvaluatorFunction Function {
			get;
			set;
		}
		void InitFunction();
	}
}
