/*
 * Base for objects that evaluate an expression string against a parent element. A subclass sets
 * Expression and receives a parent through SetParent, then calls GetEvaluate for a one-time
 * result.
 */
using System.Windows;
using LANBEREL.WpfFormEngine.Services.Fuction;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Вычисляемый объект
    /// </summary>
    public abstract class EvaluateObject : ISetParent
    {
        protected DependencyObject _parent;
        public string _expression;
        protected IFunctionServices _funcService;


        public EvaluateObject()
        {
            // Each instance creates its own function service, and GetEvaluate and subclasses use
            // it.
            _funcService = new FunctionServises();
        }

        /// <summary>
        /// Вычисляемое выражение
        /// </summary>
        public string Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }


        #region ISetParent Members

        public virtual void SetParent(DependencyObject value)
        {
            _parent = value;
        }

        #endregion

        /// <summary>
        /// Получение вычисляемых значений
        /// </summary>
        /// <returns></returns>
        protected virtual object GetEvaluate()
        {
            // The evaluator is built from the current expression and parent, its Value is read
            // once, and it is disposed when the block ends. SetParent must run first, because
            // _parent is passed in.
            using (var vc = _funcService.CreateValueChangeEvaluate(_expression, _parent))
            {
                return vc.Value;
            }
        }

    }
}
