using System;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Text.Lexing;

namespace LANBEREL.CameralLangEngine
{
    /// <summary>
    /// Runs a control-ratio script over the declarations of an environment.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// The function the run starts with; it takes no parameters.
        /// </summary>
        public const string MainFunctionName = "Главная";

        /// <summary>
        /// Parses the script and runs its main function. The results are those the script recorded
        /// in order; a script that does not parse gives one ParsingError result, and a run stopped
        /// by an error gives the results recorded before it and one InterpretationError result.
        /// </summary>
        public static FSharpList<ICameralCheckResult> InterprettProgram(string programText, IEnviroment env)
        {
            var lexbuf = LexBuffer<char>.FromString(programText);
            var parsed = global::Cameral.Lexing.Parser.start(global::Cameral.Lexing.Lexer.token, lexbuf);

            var error = parsed as Cameral.ParsingResult.ErrorMessage;
            if (error != null)
                return FSharpList<ICameralCheckResult>.Cons(
                    new CameralCheckResult(string.Empty, ControlCheckStatus.ParsingError, error.Item),
                    FSharpList<ICameralCheckResult>.Empty);

            InterpretatorUtility.IWorkingMemory memory = new InterpretatorUtility.DicWorkingMemory(env);
            var interpreter = new Interpreter(((Cameral.ParsingResult.Ast)parsed).Item, memory);
            try
            {
                interpreter.CallFunction(MainFunctionName, FSharpList<Cameral.Value>.Empty);
            }
            catch (InterpretatorUtility.InterpretationException e)
            {
                memory.AddCheckResult(new CameralCheckResult(string.Empty, ControlCheckStatus.InterpretationError, e.Data0));
            }
            return memory.GetCheckResults;
        }
    }
}
