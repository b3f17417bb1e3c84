using Irony.Interpreter.Ast;
using Irony.Parsing;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.Query.Queries;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation
{
    /// <summary>
    /// Язык контролей. Ячейки: {[раздел][строки][графы]} и до трёх списков специфик после граф;
    /// список - коды, диапазоны "от-до" и "*" через запятую, пустой список - все коды; "pp" после
    /// открывающей скобки ({pp[1][2][3]}) берёт значение из отчёта прошлого периода. Числа,
    /// + - * /, сравнения = &lt;&gt; &lt; &gt; &lt;= &gt;= (правоассоциативны: a &lt;= b &lt;= c
    /// проверяет обе пары), and, or, скобки, функции sum, abs, floor, round(x, знаков),
    /// nullif(x, y), isnull(x, y) и номер текущего периода &amp;NP с проверкой "&amp;NP in (3, 6)".
    /// Без ячеек (условие на период, признак) остаются числа, &amp;NP, in, сравнения, and и or.
    /// </summary>
    public class ControlGrammar : Grammar
    {
        public const string CellTermName = "cell";

        public ControlGrammar(bool withCells)
            : base(false)
        {
            var number = new NumberLiteral("number");
            number.AstConfig.NodeType = typeof(LiteralValueNode);
            var numbers = new NonTerminal("numbers");
            numbers.Flags |= TermFlags.NoAstNode;
            var periodList = new NonTerminal("periodList", typeof(PeriodListNode));
            var periodNumber = new NonTerminal("periodNumber", typeof(CurrentPeriodNode));
            var expr = new NonTerminal("expr");
            var term = new NonTerminal("term");
            var parExpr = new NonTerminal("parExpr");
            var binExpr = new NonTerminal("binExpr", typeof(BinaryOperationNode));
            var binOp = new NonTerminal("binOp");
            var inExpr = new NonTerminal("inExpr", typeof(BinaryOperationNode));

            numbers.Rule = MakePlusRule(numbers, ToTerm(","), number);
            periodList.Rule = "(" + numbers + ")";
            periodNumber.Rule = ToTerm("&NP");
            expr.Rule = term | binExpr | inExpr;
            binExpr.Rule = expr + binOp + expr;
            inExpr.Rule = term + "in" + periodList;
            parExpr.Rule = "(" + expr + ")";
            if (withCells)
            {
                var cell = new RegexBasedTerminal(CellTermName, CellQuery.Pattern, "{");
                cell.AstConfig.NodeType = typeof(CellReferenceNode);
                var name = new IdentifierTerminal("name");
                name.Flags |= TermFlags.NoAstNode;
                var funcCall = new NonTerminal("funcCall", typeof(FunctionCallNode));
                funcCall.Rule = name + "(" + expr + ")" | name + "(" + expr + "," + expr + ")";
                term.Rule = number | periodNumber | cell | funcCall | parExpr;
                binOp.Rule = ToTerm("+") | "-" | "*" | "/" | "=" | "<>" | "<" | ">" | "<=" | ">=" | "and" | "or";
            }
            else
            {
                term.Rule = number | periodNumber | parExpr;
                binOp.Rule = ToTerm("=") | "<>" | "<" | ">" | "<=" | ">=" | "and" | "or";
            }
            Root = expr;

            RegisterOperators(1, "or");
            RegisterOperators(2, "and");
            RegisterOperators(3, Associativity.Right, "=", "<>", "<", ">", "<=", ">=");
            if (withCells)
            {
                RegisterOperators(4, "+", "-");
                RegisterOperators(5, "*", "/");
            }
            MarkPunctuation("(", ")", ",");
            MarkTransient(expr, term, parExpr, binOp);
            MarkReservedWords("and", "or", "in");
            LanguageFlags = LanguageFlags.CreateAst;
        }
    }
}
