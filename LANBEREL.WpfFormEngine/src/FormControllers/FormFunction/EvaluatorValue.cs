using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Отслеживание изменения значений переменной, "=" оператор назначения переменных дейсвия
    /// </summary>
    public class EvaluatorValue : IValueChange, IDisposable
    {
        /// <summary>
        /// Вычисляемый узел
        /// </summary>
        protected IEvaluatedNode _node;
        /// <summary>
        /// Имя инициализированного узла
        /// </summary>
        protected string _symbol;

        protected IEvaluate _evaluateSorce;
        protected IValueChange _vcSource;
        /// <summary>
        /// Значение переменной
        /// </summary>
        protected object _value;
        /// <summary>
        /// Узлы, в которые должно быть установлено вычисленное значение
        /// </summary>
        protected IEnumerable<IEvaluatedNode> _setNodes;

        /// <summary>
        /// Интерфейс получения данных вычисления функции
        /// </summary>
        /// <param name="node">вычисляемый узел</param>
        /// <param name="symbol">имя переменной</param>
        /// <param name="valueSource">значение по умолчанию</param>
        public EvaluatorValue(IEvaluatedNode node, string symbol, IEvaluate valueSource)
            : this(node, symbol)
        {
            // The base constructor has already run InitParams, so _setNodes is ready before the
            // first value is pushed.
            InitIEvaluate(valueSource);
        }
        /// <summary>
        /// Интерфейс получения данных вычисления функции
        /// </summary>
        /// <param name="node">вычисляемый узел</param>
        /// <param name="symbol">имя переменной</param>
        /// <param name="valueSource">значение по умолчанию</param>
        /// 
        public EvaluatorValue(IEvaluatedNode node, string symbol, IValueChange valueSource)
            : this(node, symbol)
        {
            InitIValueChange(valueSource);
        }

        /// <summary>
        /// Задание значений вычисления
        /// </summary>
        protected EvaluatorValue(IEvaluatedNode node, string symbol)
        {
            _node = node;
            _symbol = symbol;
            // A virtual call from the constructor: overrides run before the fields of the derived
            // class are initialised.
            InitParams();
        }

        /// <summary>
        /// Задание значений вычисления
        /// </summary>
        protected virtual void InitParams()
        {
            // The query is lazy, so the tree is searched again on every SetNodeValue. Nodes added
            // later are picked up as well.
            _setNodes = EvaluatedNodeService.GetNodes(_node, TreeNodeType.Symbol, TreeNodeType.Variable).Where(e =>
                e.Symbol == _symbol);
        }

        /// <summary>
        /// Инициализирует значение по текущему 
        /// </summary>
        /// <param name="valueSource">значение по умолчанию</param>
        private void InitIEvaluate(IEvaluate valueSource)
        {
            _evaluateSorce = valueSource;
            _evaluateSorce.InitFunction();
            _evaluateSorce.Function.IsValueChanged += new EventHandler(Function_IsValueChanged);
            // The IEvaluate object itself is stored, not its Function.Value. Later change events
            // store Function.Value instead.
            SetValue(_evaluateSorce);
        }

        /// <summary>
        /// Инициализирует значение по текущему 
        /// </summary>
        /// <param name="valueSource">значение по умолчанию</param>
        private void InitIValueChange(IValueChange valueSource)
        {
            _vcSource = valueSource;
            _vcSource.OnValueChanged += new EventHandler<ValueEventArgs>(Source_OnValueChanged);
            // The current source value is pushed right away, so listeners start from a known
            // state.
            SetValue(_vcSource.Value);
        }

        private void Function_IsValueChanged(object sender, EventArgs e)
        {
            SetValue(_evaluateSorce.Function.Value);
        }

        private void Source_OnValueChanged(object sender, ValueEventArgs e)
        {
            SetValue(e.Value);
        }



        #region IValueChange Members
        /// <summary>
        /// Генерация сообщения об изменении значения переменной
        /// </summary>
        protected void RaiseValueChnage()
        {
            if (OnValueChanged != null)
            {
                OnValueChanged(this, new ValueEventArgs(_symbol, _value));
            }
        }

        /// <summary>
        /// Установить значение переменной
        /// </summary>
        /// <param name="value">новое значение</param>
        private void SetValue(object value)
        {
            // Nodes are updated before the event is raised, so handlers see the new value in the
            // tree.
            SetNodeValue(value);
            RaiseValueChnage();
        }

        /// <summary>
        /// Непосредственная установка значения
        /// </summary>
        /// <param name="value"></param>
        protected virtual void SetNodeValue(object value)
        {
            _value = value;
            foreach (IEvaluatedNode item in _setNodes)
            {
                item.Value = value;
            }
        }

        #endregion

        #region IValueSetter Members
        /// <summary>
        /// Событие - изменение значения переменной
        /// </summary>
        public event EventHandler<ValueEventArgs> OnValueChanged;


        /// <summary>
        /// Значение переменной
        /// </summary>
        public object Value
        {
            get { return _value; }
        }
        /// <summary>
        /// Получить дочерние узлы, соответствующие вычисляемой переменной
        /// </summary>
        /// <returns>Дочерние узлы</returns>
        public virtual IList<IValueChange> GetChildren()
        {
            return new List<IValueChange>();
        }

        /// <summary>
        /// Отключение всех обработчиков  вычисленний
        /// </summary>
        public virtual void Free()
        {
            // Clears all outside subscribers first. After Free, no more change events reach
            // anyone.
            OnValueChanged = null;
            if (_evaluateSorce != null)
            {
                // Unsubscribing with a new delegate works because delegates are equal when their
                // target and method are the same.
                _evaluateSorce.Function.IsValueChanged -= new EventHandler(Function_IsValueChanged);
            }
            if (_vcSource != null)
            {
                _vcSource.Free();
            }
            
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Free();
        }

        #endregion
    }
}
