/*
 * Parses an expression into a tree once, binds its symbols to elements found from the parent
 * element, and keeps the result current. Symbols that resolve to IEvaluate or ReferenceObject get
 * change trackers, and other resolved values are written into the tree once. Any tracker change
 * recomputes the whole tree and raises OnValueChanged with the expression text and the new value.
 * Calculate is virtual, so ExpressionValueChangeGetResult swaps Evaluate for GetResult, and the
 * override already runs during base construction. Free or Dispose detaches listeners and frees
 * every tracker.
 */
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using LANBEREL.WpfFormEngine.Services.Fuction;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LANBEREL.WpfFormEngine.SyntaxTree;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{   
    /// <summary>
    /// Выражение в виде дерева. Вычисляет результат и уведомляет об изменении значений
    /// </summary>
    public class ExpressionValueChangeEvaluate : IValueChange, System.IDisposable
    {
        string _expression;
        protected IEvaluatedNode _node;
        DependencyObject _parent;
        protected object _value;
        IExpressionParcing _parcer;
        IFunctionServices _FuncService;
        /// <summary>
        /// Symbol name to resolved object, as returned by the function service for this tree and
        /// parent.
        /// </summary>
        Dictionary<string, object> _symbolsDic;
        /// <summary>
        /// Every tracker this instance subscribed to; Free walks it and GetChildren exposes it.
        /// </summary>
        List<IValueChange> _valChangeList;
        public ExpressionValueChangeEvaluate(string expression, DependencyObject parent)
        {
            Init(expression, parent);
        }
        void Init(string expression, DependencyObject parent)
        {
            _expression = expression;
            _parent = parent;
            _parcer = new ExpressionParcing();
            _FuncService = new FunctionServises();
            _valChangeList = new List<IValueChange>();
            Create(expression);
        }
        void Create(string expression)
        {
            // Order matters: the tree must exist before symbols are resolved, and symbols must be
            // resolved before trackers are attached. Calculate runs last so every bound value is
            // in place for the first result.
            _node = _parcer.ParcingExpression(expression);
            CreateDependencyDic();
            InitConst();

            SetDependencyEvent();
            InitNonSymbolVariable();
            Calculate();
        }
        
        void CreateDependencyDic()
        { 
            _symbolsDic = _FuncService.GetSymbolsDic(_node, _parent);
        }
        void InitConst()
        {
            // Constant nodes whose symbol is "this" are bound to the parent element itself.
            var consts = EvaluatedNodeService.GetNodes(_node, TreeNodeType.Const).Where(e => e.Symbol == "this");
            foreach (var item in consts)
                item.Value = _parent;
        }
        void SetDependencyEvent()
        {
            foreach (var item in _symbolsDic.ToArray())
            {
                if (item.Value is IEvaluate)
                    RegistrateIEvaluate(item);
                else if (item.Value is ReferenceObject)
                    RegistrateValueChange(item);
                else
                    _node[item.Key] = item.Value;
            }
        }
        void InitNonSymbolVariable()
        {
            // Trackers for the tree's non-symbol parts come from the function service and are
            // wired the same way as symbol trackers.
            var trecks = _FuncService.CreateNonSymbolTrekers(_node);
            foreach (var item in trecks)
                item.OnValueChanged += TrackerChange;

            _valChangeList.AddRange(trecks);
        }
        protected virtual void Calculate()
        {          
            _value = ExpressionEvaluate.Evaluate(_node);
        }
        void RegistrateIEvaluate(KeyValuePair<string, object> item)
        { 
            var vc = _FuncService.CreateValueChangeTracker(_node, item.Key ,item.Value as IEvaluate);
            vc.OnValueChanged += TrackerChange;
            _valChangeList.Add(vc);
        }
        void RegistrateValueChange(KeyValuePair<string, object> item)
        {
            IValueChange change = _FuncService.GetValueChange(item.Key, item.Value as ReferenceObject);
            // The element's change source is wrapped in a tracker tied to this symbol in the tree
            // before subscribing.
            change = _FuncService.CreateValueChangeTracker(_node, item.Key, change);
            change.OnValueChanged += TrackerChange;
            _valChangeList.Add(change);
        }
        /// <summary>
        /// A change in any single tracker recomputes the whole tree and then notifies. The event
        /// carries the new overall value, not the operand that changed.
        /// </summary>
        void TrackerChange(object sender, ValueEventArgs e)
        {
            Calculate();
            RaiseValueChange();
        }
        void RaiseValueChange()
        {
            if (OnValueChanged != null)
                OnValueChanged(this, new ValueEventArgs(_expression, _value));
        }

        public event System.EventHandler<ValueEventArgs> OnValueChanged;
        public object Value
        {
            get { return _value; }
        }
        
        #region IValueChange Members


        /// <summary>
        /// Run it once: it nulls the tracker list after freeing it, so GetChildren returns null
        /// afterwards.
        /// </summary>
        public void Free()
        {
            OnValueChanged = null;
            foreach (var item in _valChangeList)
            {
                item.Free();
            }
            _valChangeList = null;
        }

        #endregion

       

        #region IDependencyHolder Members

        public IList<IValueChange> GetChildren()
        {
            return _valChangeList;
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
