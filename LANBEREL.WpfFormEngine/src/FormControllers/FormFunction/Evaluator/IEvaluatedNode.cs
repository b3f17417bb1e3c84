/*
 * A node of a parsed expression tree with left and right branches, a parent, a node type, a symbol
 * and a value; IsValueChanged signals changes to the value.
 */
using System;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    public interface IEvaluatedNode
    {
        event EventHandler IsValueChanged;
        IEvaluatedNode LeftBrunch { get; }
        TreeNodeType NodeType { get; }
        IEvaluatedNode RightBrunch { get; }
        IEvaluatedNode Parent { get; }
        /// <summary>
        /// Parent is read-only, so a node is linked to its parent through SetParent.
        /// </summary>
        void SetParent(IEvaluatedNode parent);
        string Symbol { get; }
        object this[string sym] { set; }
        object Value { get; set; }
    }
}
