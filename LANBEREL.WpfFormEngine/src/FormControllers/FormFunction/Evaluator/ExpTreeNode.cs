/*
 * Represents one node of the binary expression tree: its type, its symbol text, its value, and
 * left and right branches whose setters keep each child's Parent pointing at its owner. Writing
 * through the string indexer pushes a value into the matching symbol nodes of the subtree and
 * marks them as variables. It skips the target side of "=" operators. ToString rebuilds infix text
 * recursively and adds brackets from operator priorities looked up in EvaluatorHelper.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    public class ExpTreeNode : IEvaluatedNode
    {
        #region [ Поля, свойства ]

        public const object INVALID = null;
        private object _value;

        public object Value
        {
            get { return _value; }
            set
            {
                // Any value whose text is empty, such as "", is stored as null, so Value is never
                // an empty string.
                if (value.With(v => v.ToString()).IsNullEmpty())
                {
                    _value = null;
                }
                else
                {
                    _value = value;
                }
            }
        }
        public string Symbol { get; set; }
        public TreeNodeType NodeType { get; set; }
        private IEvaluatedNode _leftBrunch;
        public IEvaluatedNode LeftBrunch
        {
            get { return _leftBrunch; }
            set
            {
                // The old child is detached first, and a null parent is always accepted by
                // SetParent. _leftBrunch is assigned before the new child's SetParent, because
                // SetParent accepts this node only once it already holds the child.
                if (_leftBrunch != null)
                    _leftBrunch.SetParent(null);
                _leftBrunch = value;
                if (value != null)
                    value.SetParent(this);
            }
        }

        private IEvaluatedNode _rightBrunch;
        public IEvaluatedNode RightBrunch
        {
            get { return _rightBrunch; }
            set
            {
                // Same detach-then-attach order as LeftBrunch, for the right branch.
                if (_rightBrunch != null)
                    _rightBrunch.SetParent(null);
                _rightBrunch = value;
                if (value != null)
                    value.SetParent(this);
            }
        }
        public IEvaluatedNode Parent { get; set; }

        /// <summary>
        /// Subscribers added through the custom event accessors. The list is created in the
        /// constructor, so it exists before any handler can be added.
        /// </summary>
        private List<EventHandler> _eventList;
        public event EventHandler IsValueChanged
        {
            add { _eventList.Add(value); }
            remove { _eventList.Remove(value); }
        }
        public ExpTreeNode()
        {
            Value = null;
            Symbol = null;
            // A new node stays InValid until its type is assigned; Evaluate returns null for
            // InValid nodes.
            NodeType = TreeNodeType.InValid;
            LeftBrunch = null;
            RightBrunch = null;

            _eventList = new List<EventHandler>();
        }

        /// <summary>
        /// Write-only: node["x"] = 5 sets x throughout the subtree through SetSymbolValue.
        /// </summary>
        public object this[string sym]
        {
            set
            {
                SetSymbolValue(sym, value);
            }
        }

        /// <summary>
        /// Устанавливает значение данного узла и его поддерева, если этот узел имеет тип symbol и его Symbol равен sym
        /// Следует использовать только для колонки узла типа символ
        /// </summary>
        /// <param name="symb">Значение свойства Symbol устанавливеваемого узла</param>
        /// <param name="val">Значение для устанавливаемого узла</param>
        private void SetSymbolValue(string symb, object val)
        {
            // Matches the exact name or a dotted member of it, so setting "row" also fills
            // "row.Price" but not "rows".
            if ((NodeType == TreeNodeType.Symbol || NodeType == TreeNodeType.Variable) && (Symbol == symb || Symbol.StartsWith(symb + ".")))
            {
                Value = val;
                NodeType = TreeNodeType.Variable;
            }
            // Under an "=" operator only the right side is filled, so the variable being assigned
            // keeps its own node type and value.
            if (NodeType != TreeNodeType.Operator || (NodeType == TreeNodeType.Operator && Value.ToString() != "="))
                if (LeftBrunch != null)
                    LeftBrunch[symb] = val;
            if (RightBrunch != null)
                RightBrunch[symb] = val;
        }

        private void RiseValueChanged()
        {
            EventArgs eventArgs = new EventArgs();
            foreach (var ev in _eventList)
            {
                ev.Invoke(this, eventArgs);
            }
        }

        public void SetParent(IEvaluatedNode parent)
        {
            // Accepts null at any time; otherwise accepts only a parent that actually holds this
            // node as one of its branches.
            if (parent == null || parent.LeftBrunch == this || parent.RightBrunch == this)
                Parent = parent;
        }

        public override string ToString()
        {
            string leftBrunchStr = string.Empty;
            string rigthBrunchStr = string.Empty;
            string stringOperator = null;
            switch (NodeType)
            {
                case TreeNodeType.Symbol:
                case TreeNodeType.Function:
                case TreeNodeType.Const:
                case TreeNodeType.Variable:
                case TreeNodeType.String:
                    stringOperator = Symbol;
                    break;
                case TreeNodeType.Literal:
                case TreeNodeType.Operator:
                    stringOperator = Convert.ToString(Value);
                    break;
                case TreeNodeType.InValid:
                default:
                    break;
            }
            if (LeftBrunch != null)
                leftBrunchStr = LeftBrunch.ToString();
            if (RightBrunch != null)
                rigthBrunchStr = RightBrunch.ToString();

            // Добавление скобок.
            if (NodeType == TreeNodeType.Operator)
            {
                // The first priority lookup loads the operators document.
                int priorityOperators = EvaluatorHelper.GetOperatorPriority(stringOperator);

                if (LeftBrunch != null && LeftBrunch.NodeType == TreeNodeType.Operator)
                {
                    int leftPriority = EvaluatorHelper.GetOperatorPriority(Convert.ToString(LeftBrunch.Value));
                    // A left child gets brackets only when its priority is strictly lower; with
                    // equal priority it stays bare, because left-to-right grouping already reads
                    // the same way.
                    if (priorityOperators > leftPriority)
                        leftBrunchStr = '(' + leftBrunchStr + ')';
                }

                if (RightBrunch != null && RightBrunch.NodeType == TreeNodeType.Operator)
                {
                    string rigthOper = Convert.ToString(RightBrunch.Value);
                    int rigthPriority = EvaluatorHelper.GetOperatorPriority(rigthOper);
                    // For "-", a right child of equal priority gets brackets so that a-(b+c)
                    // and a-(b-c) keep their meaning.
                    if (priorityOperators > rigthPriority ||
                        (stringOperator == "-" && priorityOperators == rigthPriority))
                        rigthBrunchStr = '(' + rigthBrunchStr + ')';
                }
            }

            // Добавление скобок для вложенных функций.
            if (NodeType == TreeNodeType.Function)
                rigthBrunchStr = '(' + rigthBrunchStr + ')';

            return leftBrunchStr + stringOperator + rigthBrunchStr;
        }
        #endregion
    }
}
