/*
 * Extends the variable tracker so that setting a variable also re-evaluates the "=" assignments in
 * the expression tree that use it, pushing each result into the variables they assign,
 * recursively. For dotted variable names whose value is a UI element or a list of elements, it
 * registers change trackers on the property path. A later change in those elements then reruns the
 * assignments and raises this object's change event. Trackers from the previous pass are freed
 * before each recalculation, and Free releases them too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using LANBEREL.WpfFormEngine.Services.Fuction;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Отслеживание изменения значений переменной, "=" оператор назначения переменных дейсвия
    /// </summary>
    public class EvaluatorVariableValue : EvaluatorValue, IValueChange
    {
        /// <summary>
        /// Узлы, в которых производяться вычисления
        /// </summary>
        private IEnumerable<IEvaluatedNode> _equateNodes;

        private IFunctionServices _FuncService;

        private List<IValueChange> _vcList;

        public EvaluatorVariableValue(IEvaluatedNode node, string symbol, IEvaluate valueSource) : base(node, symbol, valueSource) { }

        public EvaluatorVariableValue(IEvaluatedNode node, string symbol, IValueChange valueSource) : base(node, symbol, valueSource) { }

        /// <summary>
        /// The base constructor calls InitParams and then sets the first value before this class's
        /// constructor body runs, so these fields must be created here or InitVariables would find
        /// them null.
        /// </summary>
        protected override void InitParams()
        {
            base.InitParams();
            _vcList = new List<IValueChange>();
            _FuncService = new FunctionServises();
            // The query is deferred, so it is re-run over the tree each time InitVariables
            // enumerates it.
            _equateNodes = EvaluatedNodeService.GetNodes(_node, TreeNodeType.Symbol, TreeNodeType.Variable).Where(e =>
                e.Symbol == _symbol);
        }

        /// <summary>
        /// Установка значения в переменную
        /// </summary>
        /// <param name="value">значение переменной</param>
        protected override void SetNodeValue(object value)
        {
            // The base writes the value into the symbol nodes first, so the recalculation below
            // reads the new value.
            base.SetNodeValue(value);
            InitVariables();
        }

        /// <summary>
        /// Инициализация переменных
        /// </summary>
        private void InitVariables()
        {
            // Freeing the old trackers first means each pass leaves only trackers for the current
            // values.
            DisableObsolete();
            IEvaluatedNode equParent;
            foreach (IEvaluatedNode item in _equateNodes)
            {
                // Only symbol nodes that sit under an assignment start a recalculation; others
                // were already updated by the base.
                equParent = EvaluatedNodeService.GetEquateParent(item);
                if (equParent != null)
                {
                    RecalcVariable(equParent);
                }
            }
        }

        public override void Free()
        {
            base.Free();
            foreach (var item in _vcList)
            {
                item.Free();
            }
        }

        /// <summary>
        /// Вычисление переменной
        /// </summary>
        /// <param name="item">переменная</param>
        private void RecalcVariable(IEvaluatedNode item)
        {
            // The assignment node is evaluated first, so its left branch holds the result that is
            // copied into each matching variable node.
            ExpressionEvaluate.Evaluate(item);
            foreach (IEvaluatedNode nodeItem in GetVarNodes(item))
            {
                nodeItem.Value = item.LeftBrunch.Value;
                DraftingVariable(nodeItem);
                //Выполнение операции над родительским элементом оператора
                IEvaluatedNode parent = nodeItem;
                // A dependent variable that is itself inside another assignment recalculates that
                // one too. With b = a and c = b, a change to a updates b and then c.
                parent = EvaluatedNodeService.GetEquateParent(parent);
                if (parent != null)
                {
                    RecalcVariable(parent);
                }
            }
        }

        /// <summary>
        /// Рассылка новых значений переменных
        /// </summary>
        /// <param name="evaluatedNode"></param>
        private void DraftingVariable(IEvaluatedNode evaluatedNode)
        {
            // A null value, an Exception, or an empty list is written straight into _node under
            // the symbol, and no tracker is registered.
            if (evaluatedNode.Value == null || evaluatedNode.Value is Exception || ((evaluatedNode.Value is List<object>) && ((List<object>)evaluatedNode.Value).Count() == 0))
            {
                _node[evaluatedNode.Symbol] = evaluatedNode.Value;
                return;
            }

            // For example "x" stops here, while "x.Text" goes on to register a tracker.
            if (evaluatedNode.Symbol.Split('.').Length == 1)
            {
                // Контролируется только составные названия переменных
                return;
            }
            string valuePath;
            // The substring keeps the dot: symbol "x.Text" gives ".Text", and the element's short
            // name is put in front to form the path.
            var valuePathFromSymbol = evaluatedNode.Symbol.Substring(evaluatedNode.Symbol.IndexOf('.'));
            if (evaluatedNode.Value is DependencyObject)
            {
                valuePath = (evaluatedNode.Value as FrameworkElement).GetShortName() + valuePathFromSymbol;
                RegistrateVariable(evaluatedNode, valuePath);
            }
            else if (evaluatedNode.Value is List<object>)
            {
                // For a list, the path is built from the first DependencyObject in it, while the
                // tracker gets all FrameworkElements in the list.
                valuePath = ((evaluatedNode.Value as List<object>).OfType<DependencyObject>().FirstOrDefault() as FrameworkElement).GetShortName() + valuePathFromSymbol;
                RegistrateGroupVariable(evaluatedNode, valuePath);
            }
            else
            {
                // Any other non-null value type on a dotted variable raises an exception.
                throw new Exception("Неопределенное значение переменной! тип = " + evaluatedNode.Value.GetType().ToString());
            }
        }

        /// <summary>
        /// Получить настройки элементы, для пересчета значений и перерегистрации обратных связей
        /// </summary>
        /// <param name="node">Исходный элемент, где установлено значение</param>
        /// <returns>Элементы, которые подлежат пересчету</returns>
        private IEnumerable<IEvaluatedNode> GetVarNodes(IEvaluatedNode node)
        {
            // The result is null only when the node is not an operator and its value is also not
            // "=".
            if (node.NodeType != TreeNodeType.Operator
                && node.Value.ToString() != "=")
            {
                return null;
            }
            string varName = node.LeftBrunch.Symbol;
            // The search covers the right branch of the node's parent and skips nodes that are the
            // left side of an "=". It matches the name exactly or as a dotted prefix: "a" matches
            // "a" and "a.Text", but not "ab".
            return EvaluatedNodeService.GetNodes(node.Parent.RightBrunch, TreeNodeType.Variable, TreeNodeType.Symbol)
                .Where(e =>
                    !(
                    (e.Parent.NodeType == TreeNodeType.Operator &&
                    e.Parent.LeftBrunch == e &&
                    e.Parent.Value.ToString() == "=")
                    )
                    &&
                    (
                        e.Symbol == varName
                        ||
                        e.Symbol.StartsWith(varName + ".")
                    ));
        }

        /// <summary>
        /// Отключить старые переменные
        /// </summary>
        private void DisableObsolete()
        {
            foreach (IValueChange item in _vcList)
            {
                item.Free();
            }
            _vcList.Clear();
        }

        private void RegistrateVariable(IEvaluatedNode evaluatedNode, string valuePath)
        {
            FrameworkElement owner = evaluatedNode.Value as FrameworkElement;
            // The path tracker is wrapped in one bound to _node and the symbol. It is kept in
            // _vcList so that DisableObsolete and Free can release it later.
            var vc = _FuncService.GetValueChange(valuePath, owner);
            vc = _FuncService.CreateValueChangeTracker(_node, evaluatedNode.Symbol, vc);
            _vcList.Add(vc);
            vc.OnValueChanged += new EventHandler<ValueEventArgs>(vc_OnValueChanged);
        }

        private void RegistrateGroupVariable(IEvaluatedNode evaluatedNode, string valuePath)
        {
            List<FrameworkElement> owner = (evaluatedNode.Value as List<object>).OfType<FrameworkElement>().ToList();
            var vc = _FuncService.GetValueChange(valuePath, owner);
            vc = _FuncService.CreateValueChangeTracker(_node, evaluatedNode.Symbol, vc);
            _vcList.Add(vc);
            vc.OnValueChanged += new EventHandler<ValueEventArgs>(vc_OnValueChanged);
        }

        /// <summary>
        /// A change in any tracked element reruns every assignment for this variable and then
        /// raises this object's own change event.
        /// </summary>
        void vc_OnValueChanged(object sender, ValueEventArgs e)
        {
            InitVariables();
            RaiseValueChnage();
        }

        /// <summary>
        /// Получить дочерние узлы, соответствующие вычисляемой переменной
        /// </summary>
        /// <returns>Дочерние узлы</returns>
        public override IList<IValueChange> GetChildren()
        {
            return _vcList;
        }

    }

    /// <summary>
    /// Pairs a parent element with a list of elements. The one-argument constructor starts the list
    /// with the parent itself, and the other copies the given sequence into a new list.
    /// </summary>
    public class ReferenceObject
    {
        public FrameworkElement GeneralParent;
        public List<FrameworkElement> Path;

        public ReferenceObject(FrameworkElement parent)
        {
            GeneralParent = parent;
            Path = new List<FrameworkElement>();
            Path.Add(parent);
        }

        public ReferenceObject(FrameworkElement parent, IEnumerable<FrameworkElement> path)
        {
            GeneralParent = parent;
            Path = path.ToList();
        }
    }
}
