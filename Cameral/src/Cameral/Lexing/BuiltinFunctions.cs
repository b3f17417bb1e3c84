/*
 * Builds, once when the class is first used, an immutable F# map from name strings to built-in
 * function objects; each is a curried function taking an environment and then a list of argument
 * values and returning a value. The name-exists predicate is built from
 * InnerFunctions.InnerFunctionsMap, not from FunctionTable.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using LANBEREL.CameralCheckModel.Entities;
using BuiltinFunction = Microsoft.FSharp.Core.FSharpFunc<LANBEREL.CameralCheckModel.Entities.IEnviroment, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<LANBEREL.CameralLangEngine.Cameral.Value>, LANBEREL.CameralLangEngine.Cameral.Value>>;
using LANBEREL.CameralLangEngine;

namespace Cameral.Lexing
{
    internal static class BuiltinFunctions
    {
        /// <summary>
        /// Keys are compared with F# structural comparison, which is ordinal for strings, so
        /// lookups are case-sensitive.
        /// </summary>
        internal static readonly FSharpMap<string, BuiltinFunction> FunctionTable;

        internal static readonly FSharpFunc<string, bool> FunctionExists;

        internal static int Counter;

        static BuiltinFunctions()
        {
            // The nested Cons calls build a three-element list ending in Empty; to add a function,
            // wrap one more Cons around it, and a repeated name keeps its later entry.
            FunctionTable = MapModule.OfList(
                FSharpList<Tuple<string, BuiltinFunction>>.Cons(
                    new Tuple<string, BuiltinFunction>("СоединитьСтроки", new InnerFunctions.StringConcatFunction()),
                    FSharpList<Tuple<string, BuiltinFunction>>.Cons(
                        new Tuple<string, BuiltinFunction>("УстановитьТекстДиалогаВыбора", new InnerFunctions.SetDocumentChoiseTextFunction()),
                        FSharpList<Tuple<string, BuiltinFunction>>.Cons(
                            new Tuple<string, BuiltinFunction>("СимволПоКоду", new InnerFunctions.GetSymbolByCodeFunction()),
                            FSharpList<Tuple<string, BuiltinFunction>>.Empty))));

            FunctionExists = new InnerFunctions.IsInnerFunctionChecker(InnerFunctions.InnerFunctionsMap);
        }
    }
}
