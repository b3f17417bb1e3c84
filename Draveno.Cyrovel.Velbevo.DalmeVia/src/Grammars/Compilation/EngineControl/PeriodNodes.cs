/*
 * Two leaf nodes for period expressions. One reads the current period number from the external
 * runtime on every evaluation; the other builds its list of numbers once at Init and returns it
 * unchanged.
 */
using System;
using Irony.Ast;
using Irony.Interpreter;
using Irony.Interpreter.Ast;
using Irony.Parsing;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl
{
    /// <summary>&amp;NP - номер текущего периода из внешней среды</summary>
    public class CurrentPeriodNode : AstNode
    {
        public override object Evaluate(LanguageRuntime runtime)
        {
            return ((IRuntimeData)runtime).ExternalRuntime.GetCurrentPeriod;
        }
    }

    /// <summary>Список номеров периодов "(3, 6, 9)" справа от in</summary>
    public class PeriodListNode : AstNode
    {
        private readonly PeriodList _periods = new PeriodList();

        public override void Init(AstContext context, ParseTreeNode treeNode)
        {
            base.Init(context, treeNode);
            // The numbers sit under the first child, and each token's parsed value goes through
            // Convert.ToInt32.
            foreach (var number in treeNode.ChildNodes[0].ChildNodes)
                _periods.Add(Convert.ToInt32(number.Token.Value));
        }

        public override object Evaluate(LanguageRuntime runtime)
        {
            // Every evaluation returns the same PeriodList instance, so a caller that changes it
            // also changes what later evaluations see.
            return _periods;
        }
    }
}
