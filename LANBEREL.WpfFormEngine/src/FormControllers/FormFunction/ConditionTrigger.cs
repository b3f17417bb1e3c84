/*
 * Applies or undoes a set of child triggers whenever an evaluator function reports a changed
 * value. A true result applies them and any other result undoes them. SetParent hands the same
 * parent to the triggers and to the function.
 */
using System;
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Триггер с условием
    /// </summary>
    public class ConditionTrigger : EvaluateObject, ISetTriggerValue
    {
        private IEvaluatorFunction _function;
        /// <summary>
        /// функция
        /// </summary>
        public IEvaluatorFunction Function
        {
            get
            {
                return _function;
            }
            set
            {
                _function = value;
                // Subscription happens in this setter, so a function must be assigned through the
                // property, not the field, for value changes to reach the triggers.
                InitFunction();
            }
        }
        private bool? _isConditionPassed;

        /// <summary>
        /// триггеры
        /// </summary>
        public SetTriggerCollection Triggers { get; set; }

        public ConditionTrigger()
        {
            Function = new EvaluatorFunction();
            Triggers = new SetTriggerCollection();
        }

        private void InitFunction()
        {
            Function.IsValueChanged += new EventHandler(Function_IsValueChanged);
        }

        private void Function_IsValueChanged(object sender, EventArgs e)
        {
            // GetFuncValue maps a non-bool result to false, so a string or null result runs Undo,
            // just as false does.
            _isConditionPassed = GetFuncValue();
            if (_isConditionPassed.HasValue && _isConditionPassed.Value)
            {
                SetValue();
            }
            if (_isConditionPassed.HasValue && !_isConditionPassed.Value)
            {
                Undo();
            }
        }

        #region ISetTriggerValue Members

        public void SetValue()
        {
            Triggers.SetValue();
        }

        public void Undo()
        {
            Triggers.Undo();
        }

        #endregion

        /// <summary>
        /// Получить возвращаемое значения, если функция не работает или работает с ошибкой - возвращается False, 
        /// </summary>
        /// <returns>Значение функции: true или false</returns>
        private bool? GetFuncValue()
        {
            // The `is bool?` test is false for null as well as for other types, so both cases
            // yield false here.
            if (!(Function.Value is bool?)) { return false; }
            return (bool?)Function.Value;
        }

        public override void SetParent(DependencyObject value)
        {
            _parent = value;
            // The stored parent, the triggers and the function all receive the same element, so
            // their lookups run against one tree.
            Triggers.SetParent(value);
            Function.Parent = value;
        }

    }
}
