using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Формула элемента формы. Evaluate разбирает выражение относительно родительского элемента,
    /// подписывается на изменения элементов, от которых оно зависит, и пересчитывает значение при
    /// каждом их изменении. Без выражения функция лишь хранит значение элемента.
    /// </summary>
    public class EvaluatorFunction : IEvaluatorFunction
    {
        private object _value;
        private ExpressionValueChangeEvaluate _tracker;

        public EvaluatorFunction()
        {
            IsEnabled = true;
            Mode = FunctionMode.Always;
        }

        public string Expression { get; set; }

        public FunctionMode Mode { get; set; }

        public bool IsEnabled { get; set; }

        public bool ViewMode { get; set; }

        public bool CreateMode { get; set; }

        public event EventHandler IsValueChanged;

        /// <summary>
        /// Setting the parent of a function with an expression calculates it at once.
        /// </summary>
        public DependencyObject Parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
                if (_parent != null && !string.IsNullOrEmpty(Expression))
                    Evaluate();
            }
        }
        private DependencyObject _parent;

        /// <summary>
        /// A new value is stored and announced only when it differs from the current one.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                IsCalculated = true;
                if (Equals(_value, value))
                    return;
                _value = value;
                if (IsValueChanged != null)
                    IsValueChanged(this, EventArgs.Empty);
            }
        }

        public IEnumerable<IValueChange> LinkedValues
        {
            get { return _tracker == null ? Enumerable.Empty<IValueChange>() : _tracker.GetChildren(); }
        }

        public bool IsEvaluate { get; private set; }

        public bool IsCalculated { get; private set; }

        /// <summary>
        /// The function runs when it is enabled and its mode fits the form's mode.
        /// </summary>
        public bool CanCalculate
        {
            get
            {
                if (!IsEnabled)
                    return false;
                switch (Mode)
                {
                    case FunctionMode.Edit:
                    case FunctionMode.CorrectionValue:
                        return !ViewMode;
                    case FunctionMode.View:
                        return ViewMode;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Builds the expression tree and its change trackers anew, and takes the result as the
        /// value; later changes of the linked elements recalculate it.
        /// </summary>
        public void Evaluate()
        {
            if (string.IsNullOrEmpty(Expression) || !CanCalculate)
                return;

            IsEvaluate = false;
            if (_tracker != null)
                _tracker.Free();
            _tracker = new ExpressionValueChangeGetResult(Expression, Parent);
            _tracker.OnValueChanged += (sender, e) => Value = e.Value;
            Value = _tracker.Value;
            IsEvaluate = true;
        }

        /// <summary>
        /// The value as form text: numbers in the invariant form, errors as their message.
        /// </summary>
        public string GetStringValue()
        {
            if (_value == null)
                return string.Empty;
            var error = _value as Exception;
            if (error != null)
                return error.Message;
            return EvaluatorHelper.ObjectToString(_value);
        }

        public string GetRealValue()
        {
            return Convert.ToString(_value);
        }

        /// <summary>
        /// Flattens the tracker tree below valueChange, or below all linked values when none is
        /// given, including the starting tracker itself.
        /// </summary>
        public IList<IValueChange> GetAllChildrenAndSelfValueChanges(IValueChange valueChange = null)
        {
            var result = new List<IValueChange>();
            var start = valueChange == null ? LinkedValues : new[] { valueChange };
            foreach (var item in start)
            {
                result.Add(item);
                var children = item.GetChildren();
                if (children != null)
                {
                    foreach (var child in children)
                        result.AddRange(GetAllChildrenAndSelfValueChanges(child));
                }
            }
            return result;
        }
    }
}
