/*
 * Turns a formula into an expression tree using two stacks. NextToken cuts the text into lexemes
 * and operands go on one stack. Operators wait on the other stack until an operator of lower or
 * equal priority, a closing bracket or the end of the text makes Reduce join them with their
 * operands. Opening brackets and functions are barriers that reductions stop at. Every invalid
 * part is recorded rather than thrown at once, so the whole tree is built before the first
 * recorded error is thrown. The state lives in fields that each call resets, so one instance
 * parses one formula at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;

namespace LANBEREL.WpfFormEngine.SyntaxTree
{
    /// <summary>
    /// Разбор текста формулы в дерево выражения.
    /// Лексемы выделяются регулярными выражениями EvaluatorHelper; дерево строится по приоритетам
    /// операторов из конфигурации (стек операндов и стек операторов). Функция получает выражение в
    /// скобках правой ветвью; унарный оператор - только правую ветвь.
    /// Нераспознанные части формулы становятся узлами InValid, и ошибка сообщается после
    /// построения всего дерева.
    /// </summary>
    internal class ExpressionParcing : IExpressionParcing
    {
        private const string OPEN_BRACKET = "(";
        private const string CLOSE_BRACKET = ")";
        /// <summary>
        /// The only operator accepted where an operand is expected; in that position it is treated
        /// as unary.
        /// </summary>
        private const string UNARY_MINUS = "-";

        /// <summary>
        /// Operators grouped from the right: assignment, the separator and the conditional ones.
        /// </summary>
        private static readonly string[] RightAssociative = { "=", "^", "?", "??", ":" };

        private string _expression;
        private int _position;
        private NodeStack<IEvaluatedNode> _operands;
        /// <summary>
        /// Holds functions, opening brackets and operators that are still waiting for their
        /// operands.
        /// </summary>
        private NodeStack<ExpTreeNode> _operators;
        /// <summary>
        /// Operator nodes pushed as unary minus, so Reduce gives them only a right branch.
        /// </summary>
        private HashSet<IEvaluatedNode> _unary;
        /// <summary>
        /// Every invalid node, in creation order; only the first one is reported.
        /// </summary>
        private List<IEvaluatedNode> _invalid;

        public IEvaluatedNode ParcingExpression(string expression)
        {
            // Null is read as empty, which ends in the empty-expression exception.
            _expression = expression ?? string.Empty;
            _position = 0;
            _operands = new NodeStack<IEvaluatedNode>();
            _operators = new NodeStack<ExpTreeNode>();
            _unary = new HashSet<IEvaluatedNode>();
            _invalid = new List<IEvaluatedNode>();

            // True where an operand (or an opening bracket, or a unary operator) is expected.
            bool expectOperand = true;
            // True right after an opening bracket: a closing bracket there means empty brackets.
            bool afterOpen = false;

            string text;
            Token token;
            while ((token = NextToken(out text)) != Token.Eof)
            {
                switch (token)
                {
                    case Token.Literal:
                    case Token.Symbol:
                    case Token.Const:
                    case Token.String:
                        // Two operands in a row, as in "a b", record the second text as invalid.
                        // The operand is still pushed, so parsing goes on.
                        if (!expectOperand)
                            _operands.Push(CreateInvalid(text));
                        _operands.Push(CreateOperand(token, text));
                        expectOperand = false;
                        afterOpen = false;
                        break;

                    case Token.Function:
                        // The function waits on the operator stack, and its argument is attached
                        // when the bracket after it closes. Without a bracket, as in "sin x", the
                        // function stays unclosed and is reported at the end.
                        _operators.Push(CreateNode(TreeNodeType.Function, text, text));
                        expectOperand = true;
                        afterOpen = false;
                        break;

                    case Token.Operator:
                        if (text == OPEN_BRACKET)
                        {
                            _operators.Push(CreateNode(TreeNodeType.Operator, text, text));
                            expectOperand = true;
                            afterOpen = true;
                        }
                        else if (text == CLOSE_BRACKET)
                        {
                            // afterOpen tells CloseBracket that the brackets held nothing.
                            CloseBracket(afterOpen);
                            expectOperand = false;
                            afterOpen = false;
                        }
                        else
                        {
                            // An operator found where an operand is expected is unary, as in "-x"
                            // or "2*-3".
                            PushOperator(CreateNode(TreeNodeType.Operator, text, text), expectOperand);
                            expectOperand = true;
                            afterOpen = false;
                        }
                        break;

                    default:
                        // An unrecognized character takes the operand position, so the rest of the
                        // formula still parses.
                        _operands.Push(CreateInvalid(text));
                        expectOperand = false;
                        afterOpen = false;
                        break;
                }
            }

            while (!_operators.IsEmpty)
            {
                // A function whose bracket never came is reported the same way.
                if (IsBracketOrFunction(_operators.Top))
                {
                    // An opening bracket that is never closed.
                    var open = _operators.Pop();
                    _operands.Push(CreateInvalid(open.Symbol));
                    continue;
                }
                // All other leftover operators are reduced, and the one lowest in the stack is
                // joined last.
                Reduce();
            }

            // If nothing was pushed, the null from Pop is treated as an empty formula.
            var root = _operands.Pop();
            if (root == null)
                throw new EvaluatorException(string.Format("Пустое выражение '{0}'", _expression), null);

            // Operands left over are parts of the formula that no operator joins.
            if (!_operands.IsEmpty)
                CreateInvalid(Convert.ToString(_operands.Pop()));

            // The exception carries the first invalid node for the caller.
            var invalid = _invalid.FirstOrDefault();
            if (invalid != null)
                throw new EvaluatorException(string.Format("Ошибка в выражении '{0}': недопустимый элемент '{1}'", _expression, invalid.Symbol), invalid);

            return root;
        }

        private void PushOperator(ExpTreeNode node, bool unary)
        {
            if (unary)
            {
                // Nothing stands to the left: only a minus takes a right operand alone.
                if (node.Symbol != UNARY_MINUS)
                {
                    // A binary operator with nothing on its left, as in "*2", becomes an invalid
                    // operand. The caller still expects an operand afterwards, so "2" is read
                    // normally.
                    _operands.Push(CreateInvalid(node.Symbol));
                    return;
                }
                _unary.Add(node);
                // Nothing is reduced before a unary minus. It waits, and when a later operator
                // compares against it, it counts with the configured priority of "-".
                _operators.Push(node);
                return;
            }

            var priority = EvaluatorHelper.GetOperatorPriority(node.Symbol);
            var rightAssociative = RightAssociative.Contains(node.Symbol);
            // Reduction stops at an opening bracket or a function, so operators inside brackets
            // never join ones outside.
            while (!_operators.IsEmpty && !IsBracketOrFunction(_operators.Top))
            {
                var topPriority = EvaluatorHelper.GetOperatorPriority(_operators.Top.Symbol);
                // Earlier operators are reduced first when their priority is higher, or when it is
                // equal and the new operator does not group from the right. For "a-b-c", the
                // second "-" reduces "a-b" first, giving (a-b)-c. For "a=b=c", nothing is reduced,
                // giving a=(b=c).
                if (topPriority > priority || (topPriority == priority && !rightAssociative))
                    Reduce();
                else
                    break;
            }
            _operators.Push(node);
        }

        private void CloseBracket(bool emptyBrackets)
        {
            // Everything inside the bracket is reduced to a single operand.
            while (!_operators.IsEmpty && !IsBracketOrFunction(_operators.Top))
                Reduce();

            // This also catches ")" right after a function name, as in "f)", because the function
            // is then on top.
            if (_operators.IsEmpty || _operators.Top.NodeType != TreeNodeType.Operator)
            {
                // A closing bracket without an opening one.
                _operands.Push(CreateInvalid(CLOSE_BRACKET));
                return;
            }

            // The opening bracket leaves no node behind: "(a+b)" yields just the a+b node.
            _operators.Pop();
            // A function right before the bracket takes the bracket's content as its right branch:
            // "sin(x+1)" gives sin with right branch x+1.
            if (!_operators.IsEmpty && _operators.Top.NodeType == TreeNodeType.Function)
            {
                var function = _operators.Pop();
                // Empty brackets leave the function without an argument.
                function.RightBrunch = emptyBrackets ? null : _operands.Pop();
                _operands.Push(function);
            }
            else if (emptyBrackets)
            {
                // Empty brackets without a function, "()", are invalid.
                _operands.Push(CreateInvalid(OPEN_BRACKET + CLOSE_BRACKET));
            }
        }

        /// <summary>
        /// Joins the top operator with its operands; an operator short of an operand is invalid.
        /// </summary>
        private void Reduce()
        {
            // The right operand is on top because it was pushed last. For "a-b", the right branch
            // is b and the left branch is a.
            var node = _operators.Pop();
            node.RightBrunch = _operands.Pop();
            if (!_unary.Contains(node))
                node.LeftBrunch = _operands.Pop();
            // A missing operand is recorded as an error, but the operator is still pushed, so the
            // rest of the tree keeps its shape until the error is thrown.
            if (node.RightBrunch == null || (!_unary.Contains(node) && node.LeftBrunch == null))
                CreateInvalid(node.Symbol);
            _operands.Push(node);
        }

        private ExpTreeNode CreateInvalid(string text)
        {
            // The node is recorded here; some callers only need the record and drop the returned
            // node.
            var node = CreateNode(TreeNodeType.InValid, text, text);
            _invalid.Add(node);
            return node;
        }

        private static bool IsBracketOrFunction(ExpTreeNode node)
        {
            // Opening brackets are recognised by their symbol, functions by their node type.
            return node.NodeType == TreeNodeType.Function || node.Symbol == OPEN_BRACKET;
        }

        private static ExpTreeNode CreateNode(TreeNodeType type, string symbol, object value)
        {
            return new ExpTreeNode { NodeType = type, Symbol = symbol, Value = value };
        }

        private static ExpTreeNode CreateOperand(Token token, string text)
        {
            switch (token)
            {
                case Token.Literal:
                    // The number text is parsed with EvaluatorHelper.FORMAT, not the current
                    // culture.
                    return CreateNode(TreeNodeType.Literal, text, double.Parse(text, EvaluatorHelper.FORMAT));
                case Token.String:
                    return CreateNode(TreeNodeType.String, text, text);
                case Token.Const:
                    // Constants and symbols carry only their name; their Value stays null.
                    return CreateNode(TreeNodeType.Const, text, null);
                default:
                    return CreateNode(TreeNodeType.Symbol, text, null);
            }
        }

        /// <summary>
        /// Reads the next lexeme. An unrecognised character is returned as InValid on its own.
        /// </summary>
        private Token NextToken(out string text)
        {
            while (_position < _expression.Length && char.IsWhiteSpace(_expression[_position]))
                _position++;

            text = null;
            if (_position >= _expression.Length)
                return Token.Eof;

            // Each pattern is matched against the rest of the text and the position advances by
            // match.Length, which is correct only when a match starts at the beginning of rest.
            var rest = _expression.Substring(_position);
            Match match;

            // The first pattern that matches wins, so this order decides how text that several
            // patterns could take is split: strings first, then numbers, then operators, then
            // names.
            if ((match = EvaluatorHelper.REGULAR_STRING.Match(rest)).Success)
            {
                _position += match.Length;
                // The token text is the "string" group, not the whole match.
                text = match.Groups["string"].Value;
                return Token.String;
            }
            if ((match = EvaluatorHelper.REGULAR_LITERAL.Match(rest)).Success)
            {
                _position += match.Length;
                text = match.Groups[1].Value;
                return Token.Literal;
            }
            if ((match = EvaluatorHelper.REGULAR_OPERATOR.Match(rest)).Success)
            {
                _position += match.Length;
                text = match.Groups[1].Value;
                return Token.Operator;
            }
            if ((match = EvaluatorHelper.REGULAR_SYMBOL.Match(rest)).Success)
            {
                _position += match.Length;
                text = match.Groups[1].Value;
                // A name is a function if the evaluator knows it as one, otherwise a constant if
                // it knows it as one, otherwise a plain symbol.
                if (EvaluatorHelper.IsFunction(text))
                    return Token.Function;
                if (EvaluatorHelper.IsConst(text))
                    return Token.Const;
                return Token.Symbol;
            }

            // One character is consumed as invalid, so the loop always moves forward; "#", for
            // example, becomes an InValid token.
            text = rest.Substring(0, 1);
            _position++;
            return Token.InValid;
        }
    }
}
