/*
 * Implements built-in functions for the Cameral interpreter that concatenate strings, set the
 * document-selection dialog text, and turn a hexadecimal code into a character. Each function
 * takes an environment and an F# list of argument values, checks the argument count and whether
 * each argument is a string via isStringValue, and throws an InterpretationException built by
 * callErrText when a check fails. The nested classes wrap these methods and helpers as F# function
 * values, for folding, mapping or storing in a function table. The function table and the
 * name-lookup function are read from Cameral.Lexing.BuiltinFunctions.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Utility;
using Cameral;

namespace LANBEREL.CameralLangEngine
{
[CompilationMapping(SourceConstructFlags.Module)]
public static class InnerFunctions
{
  /// <summary>
  /// Gets the value's type from InterpretatorUtility and returns true only when it is a Single type
  /// whose inner tag equals 2. Any other type yields false.
  /// </summary>
  public static bool isStringValue(Cameral.Value v)
  {
    Cameral.CameralType valueType = InterpretatorUtility.GetValueType(v);

    if(valueType is Cameral.CameralType.Single)
    {
      Cameral.CameralType.Single singleType = (Cameral.CameralType.Single)valueType;

      return singleType.item.Tag == 2;
    }

    return false;
  }

  [CompilationArgumentCounts(new int[]{1, 1})]
  public static string callErrText(string fName, string errText)
  {
    // The format has two %s slots, filled in call order. For example, ("СимволПоКоду", "Функция
    // принимает один аргумент") gives "Ошибка вызова функции 'СимволПоКоду'. Функция принимает
    // один аргумент." The format adds the final period, so errText should not end with one.
    Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>> format = Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>>, Microsoft.FSharp.Core.Unit, string, string, System.Tuple<string, string>>("Ошибка вызова функции '%s'. %s."));

    // CurriedErrorFormatter applies fName first and returns a function that then receives errText.
    return Microsoft.FSharp.Core.FSharpFunc<string, string>.InvokeFast<string>(new InnerFunctions.CurriedErrorFormatter(format), fName, errText);
  }

  [CompilationArgumentCounts(new int[]{1, 1})]
  public static Cameral.Value StringConcat(IEnviroment env, FSharpList<Cameral.Value> args)
  {
    // The fold starts from true and keeps false once any argument fails, so an empty list passes
    // and concatenates to an empty string.
    if(
      ListModule.Fold<Cameral.Value, bool>(
        new InnerFunctions.AllStringValuesPredicate(),
        true,
        args
      )
    )
    {
      // Converts every argument to text in list order, so ["ab", "cd"] becomes "abcd".
      string[] strings = ArrayModule.OfList<string>(ListModule.Map<Cameral.Value, string>(new InnerFunctions.ValueToStringConverter(), args));

      return Cameral.Value.NewSingleValue(Cameral.SingleCameralType.STR, string.Concat(strings));
    }

    // Raise throws, so this path never returns a value.
    return Operators.Raise<Cameral.Value>(new InterpretatorUtility.InterpretationException(callErrText("СоединитьСтроки", "Каждый аргумент функции должен быть строкой")));
  }

  [CompilationArgumentCounts(new int[]{1, 1})]
  public static Cameral.Value SetDocumentChoiseText(IEnviroment env, FSharpList<Cameral.Value> args)
  {
    // Any count other than exactly one falls through to the error at the end.
    if(args.Length == 1)
    {
      Cameral.Value argument = args.Head;

      if(isStringValue(argument))
      {
        // Stores the text on the shared environment, where it stays for later readers of
        // SelectDocDialogText.
        env.SelectDocDialogText = InterpretatorUtility.ValueToString(argument);
      }
      else
      {
        // Raise throws here, so the return below runs only after a successful assignment.
        Operators.Raise<Unit>(new InterpretatorUtility.InterpretationException(callErrText("УстановитьТекстДиалогаВыбора", "Аргументом функции должно быть выражение строкового типа")));
      }

      // Returns the text just stored, read back from the environment.
      return Cameral.Value.NewSingleValue(Cameral.SingleCameralType.STR, env.SelectDocDialogText);
    }

    return Operators.Raise<Cameral.Value>(new InterpretatorUtility.InterpretationException(callErrText("УстановитьТекстДиалогаВыбора", "Функция принимает один аргумент")));
  }

  [CompilationArgumentCounts(new int[]{1, 1})]
  public static Cameral.Value GetSymbolByCode(IEnviroment env, FSharpList<Cameral.Value> args)
  {
    if(args.Length == 1)
    {
      Cameral.Value argument = args.Head;

      if(isStringValue(argument))
      {
        string code = InterpretatorUtility.ValueToString(argument);

        // Parses the string as hexadecimal, so "41" gives 65 and returns "A". Codes above FFFF,
        // such as "1F600", yield a two-char surrogate pair. Non-hex text or overflow makes
        // int.Parse throw, and codes in the surrogate range or above 10FFFF make ConvertFromUtf32
        // throw, none of which are InterpretationException.
        return Cameral.Value.NewSingleValue(Cameral.SingleCameralType.STR, (char.ConvertFromUtf32(int.Parse(code, NumberStyles.HexNumber))).ToString());
      }

      return Operators.Raise<Cameral.Value>(new InterpretatorUtility.InterpretationException(callErrText("СимволПоКоду", "Аргументом функции должно быть выражение строкового типа")));
    }

    return Operators.Raise<Cameral.Value>(new InterpretatorUtility.InterpretationException(callErrText("СимволПоКоду", "Функция принимает один аргумент")));
  }

  [Serializable]
  internal class StringFunctionAdapter : FSharpFunc<string, string>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<string, string> Function;

    internal StringFunctionAdapter(Microsoft.FSharp.Core.FSharpFunc<string, string> function)
    {
      this.Function = function;
    }

    public override string Invoke(string errorText)
    {
      return this.Function.Invoke(errorText);
    }
  }

  [Serializable]
  internal class CurriedErrorFormatter : FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>> Formatter;

    internal CurriedErrorFormatter(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>> formatter)
    {
      this.Formatter = formatter;
    }

    public override Microsoft.FSharp.Core.FSharpFunc<string, string> Invoke(string functionName)
    {
      Microsoft.FSharp.Core.FSharpFunc<string, string> formatWithName = this.Formatter.Invoke(functionName);

      return new InnerFunctions.StringFunctionAdapter(formatWithName);
    }
  }

  [Serializable]
  internal class AllStringValuesPredicate : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<bool, Cameral.Value, bool>
  {
    internal AllStringValuesPredicate()
    {
    }

    public override bool Invoke(bool s, Cameral.Value x)
    {
      if(s)
      {
        return isStringValue(x);
      }

      return false;
    }
  }

  [Serializable]
  internal class ValueToStringConverter : FSharpFunc<Cameral.Value, string>
  {
    internal ValueToStringConverter()
    {
    }

    public override string Invoke(Cameral.Value x)
    {
      return InterpretatorUtility.ValueToString(x);
    }
  }

  [Serializable]
  internal class StringConcatFunction : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<IEnviroment, FSharpList<Cameral.Value>, Cameral.Value>
  {
    internal StringConcatFunction()
    {
    }

    public override Cameral.Value Invoke(IEnviroment env, FSharpList<Cameral.Value> args)
    {
      return StringConcat(env, args);
    }
  }

  [Serializable]
  internal class SetDocumentChoiseTextFunction : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<IEnviroment, FSharpList<Cameral.Value>, Cameral.Value>
  {
    internal SetDocumentChoiseTextFunction()
    {
    }

    public override Cameral.Value Invoke(IEnviroment env, FSharpList<Cameral.Value> args)
    {
      return SetDocumentChoiseText(env, args);
    }
  }

  [Serializable]
  internal class GetSymbolByCodeFunction : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<IEnviroment, FSharpList<Cameral.Value>, Cameral.Value>
  {
    internal GetSymbolByCodeFunction()
    {
    }

    public override Cameral.Value Invoke(IEnviroment env, FSharpList<Cameral.Value> args)
    {
      return GetSymbolByCode(env, args);
    }
  }

  [Serializable]
  internal class IsInnerFunctionChecker : FSharpFunc<string, bool>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Collections.FSharpMap<string, Microsoft.FSharp.Core.FSharpFunc<IEnviroment, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Cameral.Value>, Cameral.Value>>> objectArg;

    internal IsInnerFunctionChecker(Microsoft.FSharp.Collections.FSharpMap<string, Microsoft.FSharp.Core.FSharpFunc<IEnviroment, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Cameral.Value>, Cameral.Value>>> objectArg)
    {
      this.objectArg = objectArg;
    }

    public override bool Invoke(string arg00)
    {
      return this.objectArg.ContainsKey(arg00);
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  internal static Microsoft.FSharp.Collections.FSharpMap<string, Microsoft.FSharp.Core.FSharpFunc<IEnviroment, Microsoft.FSharp.Core.FSharpFunc<FSharpList<Cameral.Value>, Cameral.Value>>> InnerFunctionsMap
  {
    get
    {
      return global::Cameral.Lexing.BuiltinFunctions.FunctionTable;
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  public static Microsoft.FSharp.Core.FSharpFunc<string, bool> IsInnerFunction
  {
    get
    {
      return global::Cameral.Lexing.BuiltinFunctions.FunctionExists;
    }
  }
}
}
