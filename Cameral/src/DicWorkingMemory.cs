/*
 * Keeps the interpreter's state for one run: a table of variables for each running function, keyed
 * by the function's name, plus the environment, the name of the current function and the check
 * results collected so far.
 */
using System;
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using Microsoft.FSharp.Collections;
using static LANBEREL.CameralLangEngine.Cameral;

namespace LANBEREL.CameralLangEngine
{
public static partial class InterpretatorUtility
{
    public partial class DicWorkingMemory
    {
        public DicWorkingMemory(IEnviroment environment)
        {
            currentEnvironment = environment;
            // Maps a function name to that function's variables, each stored as its declared type
            // with its value.
            stack = new Dictionary<string, Dictionary<string, Tuple<CameralType, Value>>>();
            checkResults = new List<ICameralCheckResult>();
        }

        IEnviroment IWorkingMemory.Environment
        {
            get { return currentEnvironment; }
            set { currentEnvironment = value; }
        }

        void IWorkingMemory.SetCurrentFunction(string name)
        {
            currentFunctionName = name;
        }

        string IWorkingMemory.GetCurrentFunction
        {
            get { return currentFunctionName; }
        }

        void IWorkingMemory.AddWorkingMemoryFor(string name)
        {
            // Replaces any table already under the name, so the function starts with no variables.
            stack[name] = new Dictionary<string, Tuple<CameralType, Value>>();
        }

        void IWorkingMemory.RemoveWorkingMemoryFor(string name)
        {
            stack.Remove(name);
        }

        void IWorkingMemory.RemoveVarFromMemory(string name)
        {
            // Acts only on the current function's table, so SetCurrentFunction must have named a
            // function whose table exists.
            stack[currentFunctionName].Remove(name);
        }

        void IWorkingMemory.AddCheckResult(ICameralCheckResult result)
        {
            checkResults.Add(result);
        }

        FSharpList<ICameralCheckResult> IWorkingMemory.GetCheckResults
        {
            // Copies the results into a new F# list in the order they were added.
            get { return ListModule.OfSeq(checkResults); }
        }
    }
}
}
