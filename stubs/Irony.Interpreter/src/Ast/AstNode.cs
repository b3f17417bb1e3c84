// Replacement for part of the Irony interpreter (Irony.Interpreter.Ast): the base of evaluated syntax tree nodes.
using Irony.Ast;
using Irony.Parsing;

namespace Irony.Interpreter.Ast
{
    /// <summary>
    /// Node of the syntax tree that the parser builds for a grammar with LanguageFlags.CreateAst; the
    /// child nodes are built, and get their own nodes, before Init runs.
    /// </summary>
    public abstract class AstNode : IAstNodeInit
    {
        public readonly AstNodeList ChildNodes = new AstNodeList();

        public virtual void Init(AstContext context, ParseTreeNode treeNode)
        {
        }

        /// <summary>Adds the node built for a child of the parse tree node and returns it.</summary>
        protected AstNode AddChild(ParseTreeNode childTreeNode)
        {
            var child = (AstNode)childTreeNode.AstNode;
            ChildNodes.Add(child);
            return child;
        }

        public abstract object Evaluate(LanguageRuntime runtime);
    }

    public class AstNodeList : System.Collections.Generic.List<AstNode>
    {
    }

    /// <summary>Left operand, operator symbol, right operand; the operator is run by the runtime.</summary>
    public class BinaryOperationNode : AstNode
    {
        public AstNode Left { get; private set; }
        public string OpSymbol { get; private set; }
        public AstNode Right { get; private set; }

        public override void Init(AstContext context, ParseTreeNode treeNode)
        {
            base.Init(context, treeNode);
            Left = AddChild(treeNode.ChildNodes[0]);
            OpSymbol = treeNode.ChildNodes[1].FindTokenAndGetText().ToLowerInvariant();
            Right = AddChild(treeNode.ChildNodes[2]);
        }

        public override object Evaluate(LanguageRuntime runtime)
        {
            return runtime.ExecuteBinaryOperator(OpSymbol, Left.Evaluate(runtime), Right.Evaluate(runtime));
        }
    }

    /// <summary>Constant taken from the token's value.</summary>
    public class LiteralValueNode : AstNode
    {
        public object Value { get; private set; }

        public override void Init(AstContext context, ParseTreeNode treeNode)
        {
            base.Init(context, treeNode);
            Value = treeNode.Token.Value;
        }

        public override object Evaluate(LanguageRuntime runtime)
        {
            return Value;
        }
    }
}
