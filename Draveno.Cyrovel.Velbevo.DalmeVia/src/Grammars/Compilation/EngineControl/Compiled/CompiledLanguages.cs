/*
 * Holds two parse tables, one built from ControlGrammar(true) and one from ControlGrammar(false).
 * Each Lazy builds its LanguageData on the first Get for that kind, and in Lazy's default
 * thread-safe mode it builds it only once even with concurrent callers.
 */
using System;
using Irony.Parsing;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl.Compiled
{
    /// <summary>
    /// Построенные по грамматикам таблицы разбора; строятся один раз на язык.
    /// </summary>
    public static class CompiledLanguages
    {
        private static readonly Lazy<LanguageData> s_control = new Lazy<LanguageData>(() => new LanguageData(new ControlGrammar(true)));
        private static readonly Lazy<LanguageData> s_period = new Lazy<LanguageData>(() => new LanguageData(new ControlGrammar(false)));

        public static LanguageData Get(GrammarType grammarType)
        {
            // Every value other than GrammarType.Control selects the table built with false.
            return grammarType == GrammarType.Control ? s_control.Value : s_period.Value;
        }
    }
}
