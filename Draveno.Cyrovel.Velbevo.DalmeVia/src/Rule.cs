using System.Collections.Generic;
using System.Linq;
using Irony;
using Irony.Interpreter;
using Irony.Interpreter.Ast;
using Irony.Parsing;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl.Compiled;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;
using DoubleBooleanMatrix = Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types.BooleanMatrix<Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types.Matrix<double, Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine.DoubleCalculator>, double>;

namespace Draveno.Cyrovel.Velbevo.DalmeVia
{
    /// <summary>
    /// Одна часть контроля (правило, условие или условие на период), разобранная по своей
    /// грамматике. Ошибки разбора и проверки собираются в Errors. Пустой текст не разбирается и
    /// всегда выполнен.
    /// </summary>
    public class Rule
    {
        private static readonly string[] s_logicalOperators = { "=", "<>", "<", ">", "<=", ">=", "and", "or", "in" };

        public Rule(string expr, GrammarType grammarType)
        {
            Expr = expr ?? string.Empty;
            GrammarType = grammarType;
            Errors = new List<string>();
            if (Expr.Trim().Length == 0)
                return;

            ParseTree = new Parser(CompiledLanguages.Get(grammarType)).Parse(Expr);
            foreach (var message in ParseTree.ParserMessages)
            {
                if (message.Level == ErrorLevel.Error)
                    Errors.Add(string.Format("Строка {0}, позиция {1}: {2}", message.Location.Line + 1, message.Location.Column + 1, message.Message));
            }
            if (Root != null)
                IsCrossPeriod = Nodes(Root).OfType<CellReferenceNode>().Any(node => node.Query.Previous);
        }

        /// <summary>Текст выражения</summary>
        public string Expr { get; private set; }

        public GrammarType GrammarType { get; private set; }

        /// <summary>Дерево разбора; null для пустого текста</summary>
        public ParseTree ParseTree { get; private set; }

        public List<string> Errors { get; private set; }

        /// <summary>Выражение обращается к отчёту прошлого периода</summary>
        public bool IsCrossPeriod { get; private set; }

        private AstNode Root
        {
            get { return ParseTree != null && ParseTree.Root != null ? ParseTree.Root.AstNode as AstNode : null; }
        }

        private static IEnumerable<AstNode> Nodes(AstNode node)
        {
            return new[] { node }.Concat(node.ChildNodes.SelectMany(Nodes));
        }

        /// <summary>
        /// Проверяет то, чего не проверяет разбор: известность функций и число их аргументов, и то,
        /// что выражение логическое (сравнение, and, or, in). Найденные ошибки добавляются в Errors.
        /// </summary>
        public bool Validate()
        {
            var root = Root;
            if (root == null)
                return Errors.Count == 0;

            foreach (var function in Nodes(root).OfType<FunctionCallNode>())
            {
                var error = function.Check();
                if (error != null)
                    Errors.Add(error);
            }
            var operation = root as BinaryOperationNode;
            if (operation == null || !s_logicalOperators.Contains(operation.OpSymbol))
                Errors.Add("Выражение не является логическим");
            return Errors.Count == 0;
        }

        /// <summary>
        /// Вычисляет правило или условие контроля по данным externalRuntime. Пустое выражение даёт
        /// истину. weak - результат истинен, если истинна хотя бы одна ячейка, иначе - если ложных
        /// ячеек нет; conditionalRows - строки, отобранные условием.
        /// </summary>
        public DoubleBooleanMatrix Execute(IExternalRuntime externalRuntime, IArithmeticSetup arithmeticSetup, bool weak,
            IGatherSource gatherSource = null, List<string[]> conditionalRows = null)
        {
            var root = Root;
            if (root == null)
            {
                if (Errors.Count > 0)
                    throw new RuntimeException(Errors[0]);
                return DoubleBooleanMatrix.CreateScalarMatrix(true, weak);
            }

            var runtime = new Grammars.Runtime.Control(CompiledLanguages.Get(GrammarType), externalRuntime, gatherSource,
                arithmeticSetup, weak, conditionalRows, IsCrossPeriod);
            var value = root.Evaluate(runtime);
            var matrix = value as DoubleBooleanMatrix;
            if (matrix != null)
                return matrix;
            if (value is bool)
                return DoubleBooleanMatrix.CreateScalarMatrix((bool)value, weak);
            throw new RuntimeException("Выражение не является логическим");
        }

        /// <summary>
        /// Вычисляет выражение как истину или ложь. Условие на период и признак вычисляются только
        /// по номеру периода; у признака число, отличное от 0, - истина. Пустое выражение истинно,
        /// выражение с ошибками разбора даёт Error.
        /// </summary>
        public RunResult Run(IExternalRuntime externalRuntime, IGatherSource gatherSource, bool weak)
        {
            var root = Root;
            if (root == null)
                return Errors.Count > 0 ? RunResult.Error : RunResult.True;
            if (GrammarType == GrammarType.Control)
                return Execute(externalRuntime, null, weak, gatherSource) ? RunResult.True : RunResult.False;

            var value = root.Evaluate(new Period(CompiledLanguages.Get(GrammarType), externalRuntime, gatherSource));
            if (value is bool)
                return (bool)value ? RunResult.True : RunResult.False;
            return value is int && (int)value != 0 ? RunResult.OK : RunResult.False;
        }
    }
}
