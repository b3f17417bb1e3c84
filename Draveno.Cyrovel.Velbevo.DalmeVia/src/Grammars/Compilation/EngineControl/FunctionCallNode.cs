/*
 * Evaluates calls such as round(x, 2). Init takes the lower-cased function name from the first
 * parse child and adds the remaining children as argument nodes. Evaluate runs Check against a
 * fixed table first, then turns plain numbers into one-cell matrices and passes them to the
 * matching static Matrix operation.
 */
using System;
using System.Collections.Generic;
using Irony.Ast;
using Irony.Interpreter;
using Irony.Interpreter.Ast;
using Irony.Parsing;
using DoubleMatrix = Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types.Matrix<double, Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine.DoubleCalculator>;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl
{
    /// <summary>
    /// Функции над матрицами: sum (сумма по строкам для каждой графы), abs, floor, round(x, знаков),
    /// nullif(x, y), isnull(x, y). Число в аргументе считается матрицей из одной ячейки.
    /// </summary>
    public class FunctionCallNode : AstNode
    {
        /// <summary>
        /// Maps each name to its exact argument count; Check rejects any name not listed, so a new
        /// function needs an entry here and a case in Evaluate.
        /// </summary>
        private static readonly Dictionary<string, int> s_argumentCounts = new Dictionary<string, int>
        {
            { "sum", 1 }, { "abs", 1 }, { "floor", 1 }, { "round", 2 }, { "nullif", 2 }, { "isnull", 2 }
        };

        public string Name { get; private set; }

        public override void Init(AstContext context, ParseTreeNode treeNode)
        {
            base.Init(context, treeNode);
            // Lower-casing makes names case-insensitive, so SUM and Sum both match the lowercase
            // keys.
            Name = treeNode.ChildNodes[0].Token.Text.ToLowerInvariant();
            for (int i = 1; i < treeNode.ChildNodes.Count; i++)
                AddChild(treeNode.ChildNodes[i]);
        }

        /// <summary>Ошибка в вызове функции или null</summary>
        public string Check()
        {
            int count;
            if (!s_argumentCounts.TryGetValue(Name, out count))
                return string.Format("Неизвестная функция {0}", Name);
            // Counts only argument children, because the name token was never added as a child;
            // for example, round(x) has one child and fails with count 2.
            if (count != ChildNodes.Count)
                return string.Format("Функция {0} принимает аргументов: {1}", Name, count);
            return null;
        }

        public override object Evaluate(LanguageRuntime runtime)
        {
            var error = Check();
            if (error != null)
                throw new RuntimeException(error);
            var arg = ToMatrix(ChildNodes[0].Evaluate(runtime));
            switch (Name)
            {
                case "sum":
                    return DoubleMatrix.Sum(arg);
                case "abs":
                    return DoubleMatrix.Abs(arg);
                case "floor":
                    return DoubleMatrix.Floor(arg);
                case "round":
                    // The digit count goes through Convert.ToInt32, so a fractional value is
                    // rounded to an integer with halves to even (2.5 gives 2).
                    return DoubleMatrix.Round(arg, Convert.ToInt32(ChildNodes[1].Evaluate(runtime)), 0);
                case "nullif":
                    return DoubleMatrix.Nullif(arg, ToMatrix(ChildNodes[1].Evaluate(runtime)));
                // Reached only for isnull, because Check has already rejected every other name.
                default:
                    return DoubleMatrix.Isnull(arg, ToMatrix(ChildNodes[1].Evaluate(runtime)));
            }
        }

        private static DoubleMatrix ToMatrix(object value)
        {
            return value as DoubleMatrix ?? DoubleMatrix.CreateScalarMatrix(Convert.ToDouble(value));
        }
    }
}
