/*
 * Turns a cell-address token into a DoubleMatrix. Init parses the token text into a CellQuery once
 * per node. Each Evaluate runs that query against the runtime, which must implement IRuntimeData,
 * and reports the fetched block to the gather source when one is set. It then returns the block as
 * the only fragment of a new matrix.
 */
using Irony.Ast;
using Irony.Interpreter;
using Irony.Interpreter.Ast;
using Irony.Parsing;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.Query.Queries;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;
using DoubleMatrix = Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types.Matrix<double, Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine.DoubleCalculator>;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl
{
    /// <summary>
    /// Ячейки отчёта: значения запрашиваются у внешней среды и сообщаются источнику графа расчётов.
    /// </summary>
    public class CellReferenceNode : AstNode
    {
        public CellQuery Query { get; private set; }

        public override void Init(AstContext context, ParseTreeNode treeNode)
        {
            base.Init(context, treeNode);
            Query = new CellQuery(treeNode.Token.Text);
        }

        public override object Evaluate(LanguageRuntime runtime)
        {
            var data = (IRuntimeData)runtime;
            var values = Query.Execute(data);
            if (data.GatherSource != null)
                data.GatherSource.PutValues(values.Section, values, !Query.Previous);
            var matrix = new DoubleMatrix();
            matrix.Matrixes.Add(values);
            return matrix;
        }
    }
}
