/*
 * Holds three string parsers for int, double and bool, each an F# function returning an option,
 * built once by the engine's tryParseWith helper, plus a shared counter.
 */
using LANBEREL.CameralLangEngine;

namespace Cameral.Lexing {
    static class TryParsers {
        /// <summary>
        /// Static readonly, so each parser is built once and reused by every caller.
        /// </summary>
        internal static readonly Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpOption<int>>     TryParseInt = InterpretatorUtility.tryParseWith<string, int>( new InterpretatorUtility.TryParseInt() );
        internal static readonly Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpOption<double>>  TryParseDouble = InterpretatorUtility.tryParseWith<string, double>( new InterpretatorUtility.TryParseDouble() );
        internal static readonly Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpOption<bool>>    TryParseBool = InterpretatorUtility.tryParseWith<string, bool>( new InterpretatorUtility.TryParseBool() );
        /// <summary>
        /// Not readonly: a mutable count shared by all callers, starting at zero.
        /// </summary>
        internal static int ParseCount = 0;
    }
}
