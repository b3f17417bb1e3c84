/*
 * Runs queries over a binary expression tree of IEvaluatedNode without keeping any state of its
 * own. Two recursive depth-first walks collect nodes by type, and optionally by value. Helpers
 * built on these walks find "=" operators, the node a variable is equated to, and the symbols that
 * are read rather than assigned. The two "+" checks decide whether an operator node concatenates
 * text or adds numbers; the numeric check relies on EvaluatorHelper.IsDouble.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    public static class EvaluatedNodeService
    {
        #region [ Методы ]

        /// <summary>
        /// Walks in pre-order: the node itself is tested before its left subtree and then its right
        /// subtree. For a+b with Operator and Symbol requested, the result is [+, a, b]. The
        /// recursion depth equals the tree height, and an empty nType gives an empty list.
        /// </summary>
        public static List<IEvaluatedNode> GetNodes(IEvaluatedNode node, params TreeNodeType[] nType)
        {
            var list = new List<IEvaluatedNode>();
            if (nType.Contains(node.NodeType))
                list.Add(node);

            if (node.LeftBrunch != null)
                list.AddRange(GetNodes(node.LeftBrunch, nType));

            if (node.RightBrunch != null)
                list.AddRange(GetNodes(node.RightBrunch, nType));

            return list;
        }

        /// <summary>
        /// Uses the same walk as the overload above, but a node also needs a non-null Value whose
        /// ToString equals value exactly. Callers pass "=" here to find assignment operators.
        /// </summary>
        public static List<IEvaluatedNode> GetNodes(IEvaluatedNode node, string value, params TreeNodeType[] nType)
        {
            var list = new List<IEvaluatedNode>();
            if (nType.Contains(node.NodeType) && node.Value != null && node.Value.ToString() == value)
                list.Add(node);

            if (node.LeftBrunch != null)
                list.AddRange(GetNodes(node.LeftBrunch, value, nType));

            if (node.RightBrunch != null)
                list.AddRange(GetNodes(node.RightBrunch, value, nType));

            return list;
        }

        /// <summary>
        /// Finds what the variable in node is equated to. It climbs to the nearest ancestor whose
        /// left branch itself has a left branch naming the variable. It then returns the right side
        /// of that left branch when that side is a single symbol. Otherwise it returns the only
        /// symbol inside that side, or null when there are none or several.
        /// </summary>
        public static IEvaluatedNode GetVariableEquateNode(IEvaluatedNode node)
        {
            var parent = node.Parent;
            // Only the part before the first dot is compared, so a node "row.Price" is matched
            // against an equation on "row".
            var nodeSymbol = node.Symbol.Contains('.') ? node.Symbol.Substring(0, node.Symbol.IndexOf('.')) : node.Symbol;
            while (parent.LeftBrunch == null || parent.LeftBrunch.LeftBrunch == null || parent.LeftBrunch.LeftBrunch.Symbol != nodeSymbol)
                parent = parent.Parent;

            if (parent.LeftBrunch.RightBrunch.NodeType == TreeNodeType.Symbol)
                return parent.LeftBrunch.RightBrunch;

            // Any count other than one, for example a+b on the right side, is ambiguous and gives
            // null.
            var nodes = GetNodes((parent.LeftBrunch.RightBrunch), TreeNodeType.Symbol);
            if (nodes.Count() == 1)
                return nodes.FirstOrDefault();

            return null;
        }

        /// <summary>
        /// Climbs from current until its parent is an operator node whose Value text is "=", and
        /// returns that operator. Reaching a node without a parent gives null. The test reads
        /// Value, not Symbol, matching how operator nodes print in ExpTreeNode.ToString.
        /// </summary>
        public static IEvaluatedNode GetEquateParent(IEvaluatedNode current)
        {
            while (current.Parent == null || current.Parent.NodeType != TreeNodeType.Operator || current.Parent.Value == null || current.Parent.Value.ToString() != "=")
            {
                if (current.Parent == null)
                {
                    current = null;
                    break;
                }
                current = current.Parent;
            }
            if (current == null)
                return null;

            return current.Parent;
        }

        /// <summary>
        /// Keeps each "=" operator whose subtree holds a symbol node with exactly this Symbol, on
        /// either side of the assignment.
        /// </summary>
        public static IEnumerable<IEvaluatedNode> GetVariablesNode(IEvaluatedNode node, string symbol)
        {
            return GetNodes(node, "=", TreeNodeType.Operator)
                .Where(a => GetNodes(a, TreeNodeType.Symbol).Where(c => c.Symbol == symbol).Count() > 0);
        }
        
        /// <summary>
        /// Returns every symbol node except those that are the left branch of an "=" operator, so
        /// the targets being assigned are left out and only read symbols remain.
        /// </summary>
        public static IEnumerable<IEvaluatedNode> GetSymbolsNode(IEvaluatedNode node)
        {
            return GetNodes(node, TreeNodeType.Symbol).Except(GetNodes(node, "=", TreeNodeType.Operator).Select(e => e.LeftBrunch));
        }

        /// <summary>
        /// Returns false for any node that is not an operator with Symbol "+"; only such a node
        /// goes on to the branch check.
        /// </summary>
        public static bool CanConcat(IEvaluatedNode node)
        {
            if (node.NodeType != TreeNodeType.Operator || node.Symbol != "+")
                return false;

            // Only node types are checked here, not values. A String or Const node on either side
            // is enough, so a String node plus a Literal node concatenates.
            if (IsStringNode(node.LeftBrunch) || IsStringNode(node.RightBrunch))
                return true;

            return false;
        }

        public static bool CanPlusAsNumbers(IEvaluatedNode node)
        {
            if (node.NodeType != TreeNodeType.Operator || node.Symbol != "+")
                return false;

            // Each branch node is passed as an object to IsDouble, which turns conversion
            // exceptions into false; both sides must pass.
            var lFirst = EvaluatorHelper.IsDouble(node.LeftBrunch);
            var lSecond = EvaluatorHelper.IsDouble(node.RightBrunch);

            if (lFirst && lSecond)
                return true;

            return false;
        }

        /// <summary>
        /// Decides by NodeType alone, so a String node holding "12" still counts as a string here.
        /// </summary>
        public static bool IsStringNode(IEvaluatedNode node)
        {
            return node.NodeType == TreeNodeType.Const || node.NodeType == TreeNodeType.String;
        }

        private static bool IsStringValue(object value)
        {
            // True for any non-null value that is not a list, not an Exception and not convertible
            // by ObjectToDouble, so the string "12" gives false and "abc" gives true.
            return !(value is List<object>) && value != null && !(value is Exception) && !EvaluatorHelper.IsDouble(value);
        }

        #endregion
    }
}
