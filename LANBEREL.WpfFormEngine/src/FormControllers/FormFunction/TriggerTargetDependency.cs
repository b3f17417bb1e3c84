using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using System;
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Установка значения в DependencyProperty элемента - триггерная зависимость.
    /// замена - TargetDependency
    /// </summary>
    public class TriggerTargetDependency : EvaluateObject, ISetTriggerValue
    {
        private object _OldValue;
        /// <summary>
        /// Свойство в которое устанавливается необходимое значение
        /// </summary>
        public DependencyProperty Property { get; set; }
        /// <summary>
        /// Новое значение 
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// Вычисляемое выражения
        /// </summary>
        public string ValueExpression { get; set; }
        /// <summary>
        /// Восстанавливать прежнее значение при отмене
        /// </summary>
        public bool UpdateUndo { get; set; }
        /// <summary>
        /// Округлять результат
        /// </summary>
        public bool Round { get; set; }

        public TriggerTargetDependency()
        {
            UpdateUndo = true;
        }

        #region ISetTriggerValue Members

        /// <summary>
        /// A null old value counts as "nothing saved", so an original null is never restored. The
        /// element is evaluated again here, so it may be a different object from the one SetValue
        /// wrote to.
        /// </summary>
        public void Undo()
        {
            if (UpdateUndo && _OldValue != null)
                ((DependencyObject)GetEvaluate()).SetValue(Property, _OldValue);
        }

        /// <summary>
        /// The element must come from a non-empty Expression and be a DependencyObject. Property
        /// must be set.
        /// </summary>
        public void SetValue()
        {
            var element = (DependencyObject)GetEvaluate();
            _OldValue = element.GetValue(Property);
            object value = null;
            if (!string.IsNullOrEmpty(ValueExpression))
            {
                //Вычисление выражения
                using (var vc = _funcService.CreateValueChangeEvaluate(ValueExpression, _parent))
                {
                    value = vc.Value;
                }
            }
            else
            {
                //Непосредственная установка значения
                value = Value;
            }

            //Округление результата
            if (Round && value.IsDouble())
            {
                // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                value = Math.Round(value.ObjectToDouble().Value);
            }


            // A result from ValueExpression is always stored as text, even after rounding. A fixed
            // Value keeps its type.
            if (value != null && !string.IsNullOrEmpty(ValueExpression))
            {
                value = value.ToString();
            }

            element.SetValue(Property, value);
        }

        #endregion
    }
}
