using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Динамическое обновление вычисляемого выражения, для работы с таблицами
    /// </summary>
    public class DynamicGridTwoWaySetter : ITwoWaySetter
    {
        /// <summary>
        /// Для вычисления сотстояния
        /// </summary>
        private ISettersSource _toSource;

        /// <summary>
        /// Вычисляемое выражение
        /// </summary>
        public string Expression { get; set; }

        private DependencyObject _parent;

        #region ITwoWaySetter Members

        public void SetValue(object value)
        {
            //Установить состояние не нужно, т.к. в свойстве одни вычисления
        }

        /// <summary>
        /// The evaluation source is built on first read and then reused. Expression or parent
        /// changes made after that first read have no effect.
        /// </summary>
        public object GetValue()
        {
            // SetParent must be called before the first read, because the parent is captured once
            // here.
            if (_toSource == null)
            {
                _toSource = new EvaluationSource() { Expression = Expression };
                _toSource.SetParent(_parent);
            }
            return _toSource.GetValue();
        }

        #endregion

        #region ISetParent Members

        public void SetParent(DependencyObject value)
        {
            _parent = value;
        }

        #endregion
    }
}
