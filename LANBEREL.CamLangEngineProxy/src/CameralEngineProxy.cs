/*
 * Runs a script through the CameralLangEngine interpreter with a given environment and returns its
 * check results as a .NET sequence.
 */
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using LANBEREL.CameralLangEngine;
using LANBEREL.CameralCheckModel.Entities;


namespace LANBEREL.CamLangEngineProxy
{
    public static class CameralEngineProxy
    {
        public static IEnumerable<ICameralCheckResult>  RunScript(string scriptBody, IEnviroment env)
        {
            var x = Engine.InterprettProgram(scriptBody, env);
            // Exposes the interpreter's F# list as an IEnumerable, keeping its order.
            return SeqModule.OfList<ICameralCheckResult>(x);
        }
    }
}
