/*
 * Checks and converts interpreter values against declared types, supplies default values, and
 * keeps variables in a per-function store. A Value is either a single (type, data) pair or an F#
 * list of such pairs, and a CameralType is either a single type or a collection of one element
 * type; most functions here branch on these two shapes first. CheckValueType and CastValue report
 * ordinary mismatches through the two-case results ValueTypeCheckResult and TypeCastResult instead
 * of throwing. CastValue converts a collection by running its single-value path on each element,
 * using small FSharpFunc classes passed to ListModule. DicWorkingMemory reads and writes variables
 * in the table of whichever function is current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using static LANBEREL.CameralLangEngine.Cameral;
using Cameral.Lexing;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Utility.Extensions.Converting;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Quotations;

namespace LANBEREL.CameralLangEngine
{
public static partial class InterpretatorUtility
{
    /// <summary>
    /// Decides whether a value fits a declared type without converting anything. Shape is compared
    /// first: a single value against a collection type, or a collection against a single type, is
    /// Incorrect whatever the element types are. Two singles must have equal SingleCameralType, so
    /// a single (IntKind, 5) checked against Single DOUBL is Incorrect; CastValue is the function
    /// that would convert it.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static ValueTypeCheckResult CheckValueType(CameralType declType, Value value)
    {

        if (value.IsSingleValue)
        {
            var singleV = ((Value.SingleValue)value);

            var varType = singleV.item1;
            var varValue = singleV.item2;
            if (declType.IsSingle)
            {
                var simpleDeclType = ((CameralType.Single)declType).item;
                // если типы равны
                if (simpleDeclType.Equals(varType)) return ValueTypeCheckResult.Correct;
                else return ValueTypeCheckResult.NewIncorrect("Значение имеет тип отличный от объявленного.");

            }
            else
            {
                var collType = ((CameralType.Collection)declType).item;
                return ValueTypeCheckResult.NewIncorrect("Тип значения не совпадает с объявленным. Ожидалась коллекция.");
                
            }
        }
        else
        {
            var colValue = (Value.CollectionValue)value;
            var colValues = colValue.item;
            if (declType.IsCollection)
            {
                var collType = ((CameralType.Collection)declType).item;
                // Проверка на то, что значения внутри коллекции имеют один тип
                var groups = colValues.GroupBy(v => v.Item1).Count();
                // groups counts the distinct element types in the list. Zero means an empty list,
                // which is accepted against any declared element type. More than one means mixed
                // types, rejected before the declared type is looked at. Exactly one is compared
                // through Head; for example [(IntKind,1),(IntKind,2)] gives 1 group, and Head's
                // IntKind matching a declared IntKind yields Correct.
                switch (groups)
                {
                    case 0:
                        return ValueTypeCheckResult.Correct;

                    default:
                    // Head is reached only when there is exactly one group, so the list is
                    // non-empty here and every element shares Head's type.
                    if (groups > 1) return ValueTypeCheckResult.NewIncorrect("В присваиваемой коллекции должны содержаться значения одного типа");
                        else if(collType.Equals(colValues.Head.Item1)) return ValueTypeCheckResult.Correct;
                        else return ValueTypeCheckResult.NewIncorrect("Тип элементов коллекции-значения отличен от объявленного.");
                }
            }
            else
            {
                var singleDeclType = ((CameralType.Single)declType).item;
                return ValueTypeCheckResult.NewIncorrect("Значение имеет тип коллекция, однако объявлен единичный тип.");
            }
        }


    }

    /// <summary>
    /// Derives a CameralType from the value's own type tags. A collection takes its element type
    /// from Head, so the list must be non-empty: Head of an empty F# list throws. Later elements
    /// are not inspected, so a mixed list reports its first element's type.
    /// </summary>
    public static CameralType GetValueType(Value v)
    {
        if (v.IsSingleValue)
        {
            var p = (Value.SingleValue)v;
            var vValue = p.item2;
            var vType = p.item1;

            return CameralType.NewSingle(vType);
        }
        else
        {
            var p = (Value.CollectionValue)v;
            var vListValues = p.item;

            var tuple = vListValues.Head;
            var vValue = tuple.Item2;
            var vType = tuple.Item1;
            
            return CameralType.NewCollection(vType);
        }
    }

    /// <summary>
    /// Turns a try-parse function returning (succeeded, value) into one returning an F# option. The
    /// composed function runs the parser, then OptionIfFlagged keeps the value as Some when the
    /// flag is true and gives null, the F# representation of None, when it is false. For example,
    /// with a parser built on TryParseInt, "12" becomes Some 12 and "x" becomes None.
    /// </summary>
    public static FSharpFunc<T1, FSharpOption<T2>> tryParseWith<T1, T2>(FSharpFunc<T1, Tuple<bool, T2>> tryParseFunc)
    {
        var f = tryParseFunc;
        // fun x -> if x.Value = true then Some <| x.Value else None
        FSharpFunc<Tuple<bool, T2>, FSharpOption<T2>> g = new OptionIfFlagged<T2>();

        return new ComposedTryParser<T1, T2>(f, g);
    }

    /// <summary>
    /// Integer parser used by CastValue, taken from TryParsers; CastValue treats a null result as a
    /// failed parse.
    /// </summary>
    public static FSharpFunc<string, FSharpOption<int>> parseInt
    {
        get
        {
            return TryParsers.TryParseInt;
        }
    }

    /// <summary>
    /// Same contract as parseInt, for text holding a double.
    /// </summary>
    public static FSharpFunc<string, FSharpOption<double>> parseDouble
    {
        get
        {
            return TryParsers.TryParseDouble;
        }
    }

    /// <summary>
    /// Same contract as parseInt, for text holding a bool.
    /// </summary>
    public static FSharpFunc<string, FSharpOption<bool>> parseBool
    {
        get
        {
            return TryParsers.TryParseBool;
        }
    }

    /// <summary>
    /// Converts a value to a target type and reports Success with the new value or Error with a
    /// message. There are four cases by shape. Single to collection succeeds only for an
    /// Object-typed value whose data is enumerable. Single to single converts by the target's tag.
    /// Collection to single is always an Error. Collection to collection casts element by element
    /// and fails as a whole if one element fails.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static TypeCastResult CastValue(Value value, CameralType cType)
    {
        if (value.IsSingleValue)
        {
            var p = (Value.SingleValue)value;
            var vData = p.item2;
            var vType = p.item1;

            var declType = cType;

            if (cType.IsCollection)
            {
                // The value's own type must equal the collection's element type, and only tag 4
                // succeeds below, so the only accepted pairing is an Object value cast to a
                // collection of Object.
                if (!((CameralType.Collection)declType).item.Equals(vType))
                    return TypeCastResult.NewError("Тип преобразуемого элемента и тип коллекции не совпадают");

                switch (vType.Tag)
                {
                    case 4: //Object                            
                        try
                        {
                            // The data is enumerated into a list and each item is tagged OBJECT.
                            // Data that is not IEnumerable, or null data, makes the cast or
                            // Cast<object> throw, and the catch turns that into an Error. A string
                            // held as Object is enumerable and would split into its characters.
                            var list = ((System.Collections.IEnumerable)vData).Cast<object>().ToList();
                            var vListValue = Value.NewCollectionValue(ListModule.Map(new WrapAsObjectValue(), ListModule.OfSeq(list)));
                            return TypeCastResult.NewSuccess(vListValue);
                        }catch(Exception e)
                        {
                            return TypeCastResult.NewError("Невозможно преобразовать единичное значение к списку");
                        }
                    
                    // Any other element type is rejected, with the type's ToString text put into
                    // the message through the %s placeholder.
                    default:
                        return TypeCastResult.NewError(
                            ExtraTopLevelOperators.PrintFormatToString(
                                new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Для типа '%s' не поддерживается преобразование в коллекцию")
                                ).Invoke(vType.ToString())
                            );
                }                    

            }
            else
            {
                // Dispatch on the target's single type. default is stacked with case 0, so a tag
                // outside 0..4 is handled as an Int target.
                switch (((CameralType.Single)declType).item.Tag)
                {
                    default:
                    case 0: //Int
                        {
                            // Для более строгого приведения. 
                            // В случае, если исходное значение -  дробное, то преобразование к целочисленному будет ошибочным
                            var tryParseResult = parseInt.Invoke(vData == null ? null : vData.ToString());

                            if (tryParseResult != null)
                            {
                                var casted = tryParseResult.Value;
                                var resultValue = Value.NewSingleValue(SingleCameralType.IntKind, casted);

                                return TypeCastResult.NewSuccess(resultValue);
                            }

                            // Fallback for data whose text is not an integer. Convert.ToInt32
                            // returns 0 for null, throws FormatException for text such as "3.5",
                            // and rounds a boxed double to the nearest integer, so 3.7 becomes 4.
                            // A thrown exception becomes an Error.
                            try
                            {
                                var resultValue = Value.NewSingleValue(SingleCameralType.IntKind, Convert.ToInt32(vData));
                                return TypeCastResult.NewSuccess(resultValue);
                            }
                            catch (Exception e)
                            {
                                return TypeCastResult.NewError("Невозможно приведение к целочисленному типу.");
                            }
                        }
                    case 1://DOUBLE
                        {
                            // Same text-first order as the Int case. Double.TryParse uses the
                            // current culture, so whether "1.5" or "1,5" parses depends on it. A
                            // boxed int 3 prints as "3" and parses to 3.0.
                            var tryParseResult = parseDouble.Invoke(vData == null ? null : vData.ToString());

                            if (tryParseResult != null)
                            {
                                var casted = tryParseResult.Value;
                                var resultValue = Value.NewSingleValue(SingleCameralType.DOUBL, casted);

                                return TypeCastResult.NewSuccess(resultValue);
                            }

                            try
                            {
                                var resultValue = Value.NewSingleValue(SingleCameralType.DOUBL, vData.ToString().ToDouble());
                                
                                return TypeCastResult.NewSuccess(resultValue);
                            }
                            catch (Exception e)
                            {
                                return TypeCastResult.NewError("Невозможно приведение к дробному типу.");
                            }
                        }
                    case 2://String
                        {
                            // Any data becomes its ToString text. This case has no try block, so
                            // null data throws NullReferenceException, which is not caught here
                            // and leaves CastValue.
                            var resultValue = Value.NewSingleValue(SingleCameralType.STR, vData.ToString());
                            return TypeCastResult.NewSuccess(resultValue);
                        }
                    case 3://Bool
                        {
                            // Bool has no fallback. Boolean.TryParse accepts only "True" or
                            // "False" text, case-insensitive and with surrounding whitespace
                            // allowed, so data such as 1 or "yes" gives an Error.
                            var tryParseResult = parseBool.Invoke(vData == null ? null : vData.ToString());

                            if (tryParseResult != null)
                            {
                                var casted = tryParseResult.Value;
                                var resultValue = Value.NewSingleValue(SingleCameralType.BoolKind, casted);

                                return TypeCastResult.NewSuccess(resultValue);
                            }
                            else
                                return TypeCastResult.NewError("Невозможно приведение к логическому типу.");

                        }
                    case 4: //Object
                        {
                            // An Object target keeps the data unchanged, including null; only the
                            // tag changes.
                            var resultValue=Value.NewSingleValue(SingleCameralType.OBJECT, vData);
                            return TypeCastResult.NewSuccess(resultValue);
                        }

                }
            }


        }
        else
        {
            var p = (Value.CollectionValue)value;
            var vListValues = p.item;
            
            var declType = cType;

            if (cType.IsSingle)
                return TypeCastResult.NewError("Невозможно преобразовать список к единичному значению");
            else
            {
                var singleType = ((CameralType.Collection)declType).item;
                // Each (type, data) element is rebuilt as a single value and cast to singleType
                // through the single-to-single path above. For example, [(STR,"1"),(STR,"2")] cast
                // to Collection IntKind gives [Success (IntKind,1); Success (IntKind,2)].
                var casted=ListModule.Map(new CastToType(singleType),vListValues);

                // One Error anywhere fails the whole collection; the element messages are not
                // passed on.
                var listHasErrors=ListModule.Exists(new IsErrorResult(),casted);

                if (listHasErrors)
                    return TypeCastResult.NewError("В процессе приведения элементов коллекции возникли ошибки.");

                // Past the error check, every entry is a Success holding a single value, because
                // each single-to-single case builds a SingleValue. So RetypeSuccessValue yields
                // Some for each entry, and Choose with the identity function keeps them all in
                // order, giving the new collection tagged with singleType.
                Value res = Value.NewCollectionValue(ListModule.Choose(new IdentityOption(), ListModule.Map(new RetypeSuccessValue(singleType), casted
                    ))
                 );

                return TypeCastResult.NewSuccess(res);
            }
        }
    }

    /// <summary>
    /// Gives the starting value for a declared type by tag: 0, 0.0, a null string, false or a null
    /// object. Any collection type gets an empty list whatever its element type. A tag outside 0..4
    /// falls back to Int 0.
    /// </summary>
    public static Value GetDefaultValue(CameralType cType)
    {
        if (cType.IsSingle)
        {
            var simpleType = ((CameralType.Single)cType).item;
            switch(simpleType.Tag)
            {
                case 0: // IntKind
                    return Value.NewSingleValue(SingleCameralType.IntKind,0);
                case 1: // DOUBL
                    return Value.NewSingleValue(SingleCameralType.DOUBL, 0.0);
                case 2: // STR
                    return Value.NewSingleValue(SingleCameralType.STR, null);
                case 3: // BoolKind
                    return Value.NewSingleValue(SingleCameralType.BoolKind, false);
                case 4:// OBJECT
                    return Value.NewSingleValue(SingleCameralType.OBJECT, null);
            }
            
            return Value.NewSingleValue(SingleCameralType.IntKind, 0);
        }
        else
        {
            return Value.NewCollectionValue(FSharpList<Tuple<SingleCameralType, object>>.Empty);
        }

        
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Serializable]
    public partial class DicWorkingMemory:IWorkingMemory
    {
        /// <summary>
        /// Name of the function whose table in stack the variable get and set calls use. It must
        /// already be a key of stack, or the Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        internal string currentFunctionName;
        internal IEnviroment currentEnvironment;
        /// <summary>
        /// Variable tables by function: the outer key is a function name, the inner key a variable
        /// name, and each entry holds the declared type with the current value.
        /// </summary>
        internal Dictionary<string, Dictionary<string, System.Tuple<CameralType, Value>>> stack;
        internal List<ICameralCheckResult> checkResults;

        /// <summary>
        /// Replaces any existing binding. Removing first lets Add succeed, since Dictionary.Add
        /// throws on a duplicate key. The new type is stored as given; it is not checked against an
        /// earlier declaration here.
        /// </summary>
        void IWorkingMemory.SetVarInMemory(string name, CameralType cType, Value value)
        {
            var wMem = stack[currentFunctionName];

            if (wMem.ContainsKey(name))
            {
                var time = wMem.Remove(name);
            }

            wMem.Add(name,new Tuple<CameralType,Value>(cType,value));
            
        }
        
        /// <summary>
        /// Looks only in the current function's table, so names bound under other functions are not
        /// found. A missing name returns null, the F# representation of None.
        /// </summary>
        FSharpOption<Tuple<CameralType, Value>> IWorkingMemory.GetVarByName(string name)
        {

            var wMem = stack[currentFunctionName];

            if (wMem.ContainsKey(name))
                return FSharpOption<Tuple<CameralType,Value>>.Some(wMem[name]);
            else
                return null;
        }

    }

    /// <summary>
    /// Two-case result of CheckValueType: Correct, served from one cached instance, or Incorrect
    /// carrying a message. Tag is 0 for Correct and 1 for Incorrect. Equality, ordering and hashing
    /// all compare the tag first and then the message.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    public abstract class ValueTypeCheckResult : IEquatable<ValueTypeCheckResult>, IStructuralEquatable, IComparable<ValueTypeCheckResult>, IComparable, IStructuralComparable
    {
        internal ValueTypeCheckResult() { }
        /// <summary>
        /// The single shared Correct instance that the Correct property returns.
        /// </summary>
        internal static readonly ValueTypeCheckResult _unique_Correct = new _Correct();
        [DebuggerNonUserCode]
        public static ValueTypeCheckResult Correct
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return ValueTypeCheckResult._unique_Correct;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCorrect
        {
            [DebuggerNonUserCode]
            get
            {
                return this is ValueTypeCheckResult._Correct;
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ValueTypeCheckResult NewIncorrect(string item)
        {
            return new ValueTypeCheckResult.Incorrect(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIncorrect
        {
            [DebuggerNonUserCode]
            get
            {
                return this is ValueTypeCheckResult.Incorrect;
            }
        }
        /// <summary>
        /// Anything that is not Incorrect counts as tag 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                if (this is ValueTypeCheckResult.Incorrect)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        /// <summary>
        /// Debugger display text, produced by F# structured printing (%A) of the whole result.
        /// </summary>
        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ValueTypeCheckResult, string>>(new PrintfFormat<FSharpFunc<ValueTypeCheckResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ValueTypeCheckResult.CorrectDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Correct : ValueTypeCheckResult
        {
            [DebuggerNonUserCode]
            internal _Correct()
            {
            }
        }
        /// <summary>
        /// Case carrying the mismatch message; item is set once in the constructor.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ValueTypeCheckResult.IncorrectDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Incorrect : ValueTypeCheckResult
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DebuggerNonUserCode]
            internal Incorrect(string item)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        /// <summary>
        /// Controls what a debugger shows for a Correct result; it exposes no fields.
        /// </summary>
        [SpecialName]
        internal class CorrectDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ValueTypeCheckResult._Correct _obj;
            [DebuggerNonUserCode]
            public CorrectDebugView(ValueTypeCheckResult._Correct obj)
            {
                this._obj = obj;
            }
        }
        /// <summary>
        /// Controls what a debugger shows for an Incorrect result; only the message is exposed.
        /// </summary>
        [SpecialName]
        internal class IncorrectDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ValueTypeCheckResult.Incorrect _obj;
            [DebuggerNonUserCode]
            public IncorrectDebugView(ValueTypeCheckResult.Incorrect obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Orders by tag, so Correct (0) sorts before Incorrect (1): tag - otherTag gives -1 or 1.
        /// Two Incorrect values compare their messages ordinally, and two Corrects are equal. A
        /// null argument sorts below any instance.
        /// </summary>
        public int CompareTo(ValueTypeCheckResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = (!(this is ValueTypeCheckResult.Incorrect)) ? 0 : 1;
                    int otherTag = (!(obj is ValueTypeCheckResult.Incorrect)) ? 0 : 1;
                    if (tag == otherTag)
                    {
                        if (this is ValueTypeCheckResult.Incorrect)
                        {
                            ValueTypeCheckResult.Incorrect incorrect = (ValueTypeCheckResult.Incorrect)this;
                            ValueTypeCheckResult.Incorrect incorrect2 = (ValueTypeCheckResult.Incorrect)obj;
                            return string.CompareOrdinal(incorrect.item, incorrect2.item);
                        }
                        return 0;
                    }
                    else
                    {
                        return tag - otherTag;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else if (obj != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// An argument that is not a ValueTypeCheckResult makes the cast throw
        /// InvalidCastException; null passes through to the null case.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ValueTypeCheckResult)obj);
        }
        /// <summary>
        /// Same ordering as the typed CompareTo; comp is not consulted.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ValueTypeCheckResult valueTypeCheckResult = (ValueTypeCheckResult)obj;
            if(this!=null)
            {
                if((ValueTypeCheckResult)obj!=null)
                {
                   int tag = (!(this is ValueTypeCheckResult.Incorrect)) ? 0 : 1;
                   int otherTag = (!(valueTypeCheckResult is ValueTypeCheckResult.Incorrect)) ? 0 : 1;
                   if (tag == otherTag)
                   {
                       if (this is ValueTypeCheckResult.Incorrect)
                       {
                           ValueTypeCheckResult.Incorrect incorrect = (ValueTypeCheckResult.Incorrect)this;
                           ValueTypeCheckResult.Incorrect incorrect2 = (ValueTypeCheckResult.Incorrect)valueTypeCheckResult;
                           return string.CompareOrdinal(incorrect.item, incorrect2.item);
                       }
                       return 0;
                   }
                   else
                   {
                       return tag - otherTag;
                   }

                }
                else
                {
                    return 1;
                }
             }
             else if((ValueTypeCheckResult)obj!=null)
             {
                 return -1;
             }
             else
             {
                 return 0;
             }
        }
        /// <summary>
        /// Correct hashes to 0. Incorrect starts from its tag 1, so (1 &lt;&lt; 6) + (1 &gt;&gt; 2)
        /// = 64, and the result is the fixed constant plus the message hash plus 64, with a null
        /// message hashing as 0. The sum wraps on overflow in the default unchecked context.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                if (this is ValueTypeCheckResult._Correct)
                {
                    hash = 0;
                    return hash;
                }
                ValueTypeCheckResult.Incorrect incorrect = (ValueTypeCheckResult.Incorrect)this;
                hash = 1;
                string item = incorrect.item;
                int itemHash;
                if (item != null)
                {
                    itemHash = item.GetHashCode();
                }
                else
                {
                    itemHash = 0;
                }
                hash = -1640531527 + (itemHash + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }
        /// <summary>
        /// Delegates to the structural hash so that it stays consistent with Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Equal when both are the same case and, for Incorrect, the messages match by ordinal
        /// string.Equals; comp is not used. An object that is not a ValueTypeCheckResult is never
        /// equal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ValueTypeCheckResult valueTypeCheckResult = obj as ValueTypeCheckResult;
                if (valueTypeCheckResult != null)
                {
                    int tag = (!(this is ValueTypeCheckResult.Incorrect)) ? 0 : 1;
                    int otherTag = (!(valueTypeCheckResult is ValueTypeCheckResult.Incorrect)) ? 0 : 1;
                    if (tag == otherTag)
                    {
                        if (this is ValueTypeCheckResult.Incorrect)
                        {
                            ValueTypeCheckResult.Incorrect incorrect = (ValueTypeCheckResult.Incorrect)this;
                            ValueTypeCheckResult.Incorrect incorrect2 = (ValueTypeCheckResult.Incorrect)valueTypeCheckResult;
                            return string.Equals(incorrect.item, incorrect2.item);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }
        /// <summary>
        /// Same rule as the comparer overload; a null argument is unequal to an instance.
        /// </summary>
        public bool Equals(ValueTypeCheckResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = (!(this is ValueTypeCheckResult.Incorrect)) ? 0 : 1;
                    int otherTag = (!(obj is ValueTypeCheckResult.Incorrect)) ? 0 : 1;
                    if (tag == otherTag)
                    {
                        if (this is ValueTypeCheckResult.Incorrect)
                        {
                            ValueTypeCheckResult.Incorrect incorrect = (ValueTypeCheckResult.Incorrect)this;
                            ValueTypeCheckResult.Incorrect incorrect2 = (ValueTypeCheckResult.Incorrect)obj;
                            return string.Equals(incorrect.item, incorrect2.item);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }
        /// <summary>
        /// Routes through the typed Equals; any other object type gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var vp = obj as ValueTypeCheckResult;
            if (vp != null)
            {
                return this.Equals(vp);
            }
            else
                return false;
        }

    }

    /// <summary>
    /// Two-case result of CastValue: Success holding the converted Value, or Error with a message.
    /// Tag is 0 for Success and 1 for Error. It defines equality and hashing but, unlike
    /// ValueTypeCheckResult, no ordering.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class TypeCastResult : IEquatable<TypeCastResult>, IStructuralEquatable
    {
        internal TypeCastResult() { }
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static TypeCastResult NewSuccess(Value item)
        {
            return new TypeCastResult.Success(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSuccess
        {
            [DebuggerNonUserCode]
            get
            {
                return this is TypeCastResult.Success;
            }
        }
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static TypeCastResult NewError(string item)
        {
            return new TypeCastResult.Error(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsError
        {
            [DebuggerNonUserCode]
            get
            {
                return this is TypeCastResult.Error;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                if (this is TypeCastResult.Error)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeCastResult, string>>(new PrintfFormat<FSharpFunc<TypeCastResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        /// <summary>
        /// Case holding the converted value; CastValue's callers read it through Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(TypeCastResult.SuccessDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Success : TypeCastResult
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Value item;
            [DebuggerNonUserCode]
            internal Success(Value item)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Value Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        /// <summary>
        /// Case holding the failure message.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(TypeCastResult.ErrorDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Error : TypeCastResult
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DebuggerNonUserCode]
            internal Error(string item)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        /// <summary>
        /// Controls what a debugger shows for a Success: only the held Value.
        /// </summary>
        [SpecialName]
        internal class SuccessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TypeCastResult.Success _obj;
            [DebuggerNonUserCode]
            public SuccessDebugView(TypeCastResult.Success obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Value Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Controls what a debugger shows for an Error: only the message.
        /// </summary>
        [SpecialName]
        internal class ErrorDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TypeCastResult.Error _obj;
            [DebuggerNonUserCode]
            public ErrorDebugView(TypeCastResult.Error obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Success uses tag 0, so the shift terms add 0 and the result is the constant plus the
        /// Value's hash under comp. Error uses tag 1, adding 64, plus the message hash, or 0 for a
        /// null message.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                if (this is TypeCastResult.Success)
                {
                    TypeCastResult.Success success = (TypeCastResult.Success)this;
                    hash = 0;
                    hash = -1640531527 + (success.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                TypeCastResult.Error error = (TypeCastResult.Error)this;
                hash = 1;
                string item = error.item;
                int itemHash;
                if (item != null)
                {
                    itemHash = item.GetHashCode();
                }
                else
                {
                    itemHash = 0;
                }
                hash = -1640531527 + (itemHash + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// The cases must match first. Success then compares the held Values with comp, and Error
        /// compares messages with string.Equals.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                TypeCastResult typeCastResult = obj as TypeCastResult;
                if (typeCastResult != null)
                {
                    int tag = (!(this is TypeCastResult.Error)) ? 0 : 1;
                    int otherTag = (!(typeCastResult is TypeCastResult.Error)) ? 0 : 1;
                    if (tag == otherTag)
                    {
                        if (this is TypeCastResult.Success)
                        {
                            TypeCastResult.Success success = (TypeCastResult.Success)this;
                            TypeCastResult.Success success2 = (TypeCastResult.Success)typeCastResult;
                            return success.item.Equals(success2.item, comp);
                        }
                        TypeCastResult.Error error = (TypeCastResult.Error)this;
                        TypeCastResult.Error error2 = (TypeCastResult.Error)typeCastResult;
                        return string.Equals(error.item, error2.item);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }
        /// <summary>
        /// Same rule as the comparer overload, except that Success compares Values with their own
        /// Equals rather than a supplied comparer.
        /// </summary>
        public bool Equals(TypeCastResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = (!(this is TypeCastResult.Error)) ? 0 : 1;
                    int otherTag = (!(obj is TypeCastResult.Error)) ? 0 : 1;
                    if (tag == otherTag)
                    {
                        if (this is TypeCastResult.Success)
                        {
                            TypeCastResult.Success success = (TypeCastResult.Success)this;
                            TypeCastResult.Success success2 = (TypeCastResult.Success)obj;
                            return success.item.Equals(success2.item);
                        }
                        TypeCastResult.Error error = (TypeCastResult.Error)this;
                        TypeCastResult.Error error2 = (TypeCastResult.Error)obj;
                        return string.Equals(error.item, error2.item);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }
        /// <summary>
        /// Routes through the typed Equals; any other object type gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var vp = obj as TypeCastResult;
            if (vp != null)
            {
                return this.Equals(vp);
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Variable store and check-result collection used by the interpreter. In DicWorkingMemory,
    /// SetVarInMemory and GetVarByName act on the table named by the current function. That name
    /// must therefore point at an existing table before those calls.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IWorkingMemory
    {
        IEnviroment Environment { get; set; }
        
        void SetCurrentFunction(string p0);
        string GetCurrentFunction { get; }

        void AddWorkingMemoryFor(string p0);
        void RemoveWorkingMemoryFor(string p0);
        void RemoveVarFromMemory(string p0);

        /// <summary>
        /// Stores a variable's declared type together with its value; DicWorkingMemory overwrites
        /// an existing binding of the same name.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        void SetVarInMemory(string p0, CameralType p1, Value p2);
        /// <summary>
        /// Returns None (null) when the name is not bound in the current function's table.
        /// </summary>
        FSharpOption<Tuple<CameralType, Value>> GetVarByName(string p0);

        void AddCheckResult(ICameralCheckResult p0);
        FSharpList<ICameralCheckResult> GetCheckResults { get; }

    }

    /// <summary>
    /// Removes from wMem the variable named by each VarOperator or DeclVarOperator in ops; other
    /// operators are ignored. ListModule.Map on an F# list runs eagerly, so the removals happen
    /// during this call even though the list of units it builds is dropped.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static void RemoveDeclVarsFromMemory(FSharpList<Operator> ops, IWorkingMemory wMem)
    {
        var opList = ListModule.Map(new RemoveDeclaredVars(wMem), ops);
    }

    /// <summary>
    /// Returns the string payload of either case, id or name, without telling the caller which case
    /// it was.
    /// </summary>
    public static string GetDeclNameByExpression(GetDocumentExpression exp)
    {
        if (exp.IsGetDocumentById)
            return ((GetDocumentExpression.GetDocumentById)exp).item;
        else
            return ((GetDocumentExpression.GetDocumentByName)exp).item;
    }

    /// <summary>
    /// Maps a type tag to its display label: integer, fraction, string, boolean or object. A tag
    /// outside 0..4 gets the integer label.
    /// </summary>
    public static string SingleCameralTypeToString(SingleCameralType s)
    {
        switch (s.Tag)
        {
            case 0://SingleCameralType.IntKind:
                return "<Целое число>";
            case 1://SingleCameralType.DOUBL:
                return "<Дробь>";
            case 2://SingleCameralType.STR:
                return "<Строка>";
            case 3://SingleCameralType.BoolKind:
                return "<Логическое значение>";
            case 4://SingleCameralType.OBJECT:
                return "<Объект>";
        }
        return "<Целое число>";
    }

    /// <summary>
    /// Builds text by casting rather than converting. Single data must already be a string or null,
    /// and null is returned as is; other data makes the cast throw InvalidCastException. A
    /// collection concatenates its elements' strings with no separator, so [(STR,"a"),(STR,"b")]
    /// gives "ab", and string.Concat treats null elements as empty.
    /// </summary>
    public static string ValueToString(Value value)
    {
        if (value.IsSingleValue)
        {
            var p = (Value.SingleValue)value;
            var vData = p.item2;

            return (string)vData;
        }
        else
        {
            var p = (Value.CollectionValue)value;
            var vListValues = p.item;

            var strings = ListModule.Map(new PairToStringMapper(new SecondItemSelector(), new ObjectToStringCast()), vListValues);
            return string.Concat(strings);
        }
    }

    /// <summary>
    /// Second half of tryParseWith: keeps the parsed value as Some only when the success flag is
    /// set.
    /// </summary>
    [Serializable]
    internal class OptionIfFlagged<T> : FSharpFunc<Tuple<bool, T>, FSharpOption<T>>
    {
        internal OptionIfFlagged() { }

        public override FSharpOption<T> Invoke(Tuple<bool, T> tupledArg)
        {
            if (tupledArg.Item1)
                return FSharpOption<T>.Some(tupledArg.Item2);
            return null;
        }
    }

    /// <summary>
    /// Function object built by tryParseWith: applies Parser, then ToOption to the resulting (flag,
    /// value) pair.
    /// </summary>
    [Serializable]
    internal class ComposedTryParser<TInput, TResult> : FSharpFunc<TInput, FSharpOption<TResult>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<TInput, Tuple<bool, TResult>> Parser;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Tuple<bool, TResult>, FSharpOption<TResult>> ToOption;

        internal ComposedTryParser(FSharpFunc<TInput, Tuple<bool, TResult>> parser, FSharpFunc<Tuple<bool, TResult>, FSharpOption<TResult>> toOption)
        {
            this.Parser = parser;
            this.ToOption = toOption;
        }

        public override FSharpOption<TResult> Invoke(TInput x)
        {
            return ToOption.Invoke(Parser.Invoke(x));
        }
    }

    /// <summary>
    /// Wraps Int32.TryParse as an F# function returning (succeeded, value); on failure the value is
    /// 0. Parsing uses the current culture.
    /// </summary>
    [Serializable]
    internal class TryParseInt : FSharpFunc<string, Tuple<bool, int>>
    {
        internal TryParseInt() { }

        public override Tuple<bool, int> Invoke(string text)
        {
            var result = 0;
            return new Tuple<bool, int>(Int32.TryParse(text, out result), result);
        }
    }

    /// <summary>
    /// Wraps Double.TryParse the same way; on failure the value is 0.0.
    /// </summary>
    [Serializable]
    internal class TryParseDouble : FSharpFunc<string, Tuple<bool, double>>
    {
        internal TryParseDouble() { }

        public override Tuple<bool, double> Invoke(string text)
        {
            var result = (Double)0;
            return new Tuple<bool, Double>(Double.TryParse(text, out result), result);
        }
    }

    /// <summary>
    /// Wraps Boolean.TryParse the same way; on failure the value is false.
    /// </summary>
    [Serializable]
    internal class TryParseBool : FSharpFunc<string, Tuple<bool, bool>>
    {
        internal TryParseBool() { }

        public override Tuple<bool, bool> Invoke(string text)
        {
            var result = false;
            return new Tuple<bool, bool>(Boolean.TryParse(text, out result), result);
        }
    }

    /// <summary>
    /// Tags each enumerated item as OBJECT for the single-to-collection cast.
    /// </summary>
    [Serializable]
    internal class WrapAsObjectValue : FSharpFunc<object, Tuple<SingleCameralType, object>>
    {
        internal WrapAsObjectValue() { }

        public override Tuple<SingleCameralType, object> Invoke(object x)
        {
            return new Tuple<SingleCameralType, object>(SingleCameralType.OBJECT, x);
        }
    }

    /// <summary>
    /// Element step of the collection cast: rebuilds a single value from the pair and casts it to
    /// sType through CastValue's single path.
    /// </summary>
    [Serializable]
    internal class CastToType : FSharpFunc<Tuple<SingleCameralType, object>, TypeCastResult>
    {
        public SingleCameralType sType;

        internal CastToType(SingleCameralType sType)
        {
            this.sType = sType;
        }

        public override TypeCastResult Invoke(Tuple<SingleCameralType, object> tupledArg)
        {
            return CastValue(Value.NewSingleValue(tupledArg.Item1, tupledArg.Item2), CameralType.NewSingle(sType));
        }
    }

    /// <summary>
    /// Predicate for ListModule.Exists in the collection cast; any true fails the whole cast.
    /// </summary>
    [Serializable]
    internal class IsErrorResult : FSharpFunc<TypeCastResult, bool>
    {
        internal IsErrorResult() { }

        public override bool Invoke(TypeCastResult x)
        {
            return x.IsError;
        }
    }

    /// <summary>
    /// Passed to ListModule.Choose so that None entries are dropped and Some entries are unwrapped
    /// unchanged.
    /// </summary>
    [Serializable]
    internal class IdentityOption : FSharpFunc<FSharpOption<Tuple<SingleCameralType, object>>, FSharpOption<Tuple<SingleCameralType, object>>>
    {
        internal IdentityOption() { }

        public override FSharpOption<Tuple<SingleCameralType, object>> Invoke(FSharpOption<Tuple<SingleCameralType, object>> x)
        {
            return x;
        }
    }

    /// <summary>
    /// Turns a successful single cast into Some (sType, data), tagging the data with the target
    /// type. An Error, or a Success that is not a single value, gives None.
    /// </summary>
    [Serializable]
    internal class RetypeSuccessValue : FSharpFunc<TypeCastResult, FSharpOption<Tuple<SingleCameralType, object>>>
    {
        public SingleCameralType sType;

        internal RetypeSuccessValue(SingleCameralType sType)
        {
            this.sType = sType;
        }

        public override FSharpOption<Tuple<SingleCameralType, object>> Invoke(TypeCastResult e)
        {
            if (e.IsSuccess && ((TypeCastResult.Success)e).item.IsSingleValue)
            {
                var v = (Value.SingleValue)((TypeCastResult.Success)e).item;
                return FSharpOption<Tuple<SingleCameralType, object>>.Some(new Tuple<SingleCameralType,object>(sType,v.item2));
            }
            else
                return null;
        }
    }

    /// <summary>
    /// Per-operator step for RemoveDeclVarsFromMemory. It removes the operator's variable name from
    /// wMem and returns null as the Unit result.
    /// </summary>
    [Serializable]
    internal class RemoveDeclaredVars : FSharpFunc<Operator, Unit>
    {
        public IWorkingMemory wMem;

        internal RemoveDeclaredVars(IWorkingMemory wMem)
        {
            this.wMem = wMem;
        }

        public override Unit Invoke(Operator x)
        {
            switch (x.Tag)
            {
                case 0: // VarOperator
                    var vO = (Operator.VarOperator)x;
                    wMem.RemoveVarFromMemory(vO.item1);
                    return null;
                case 1: // DeclVarOperator
                    var dO = (Operator.DeclVarOperator)x;
                    wMem.RemoveVarFromMemory(dO.item1);
                    return null;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Picks the data half of a (type, data) pair for ValueToString.
    /// </summary>
    [Serializable]
    internal class SecondItemSelector : FSharpFunc<Tuple<SingleCameralType, object>, object>
    {
        internal SecondItemSelector() { }

        public override object Invoke(Tuple<SingleCameralType, object> tuple)
        {
            return tuple.Item2;
        }
    }

    /// <summary>
    /// A plain cast, so non-string data throws InvalidCastException; null stays null.
    /// </summary>
    [Serializable]
    internal class ObjectToStringCast : FSharpFunc<object, string>
    {
        internal ObjectToStringCast() { }

        public override string Invoke(object x)
        {
            return (string)x;
        }
    }

    /// <summary>
    /// Computes Converter(Selector(x)); ValueToString builds it from the selector and cast above.
    /// </summary>
    [Serializable]
    internal class PairToStringMapper : FSharpFunc<Tuple<SingleCameralType, object>, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Tuple<SingleCameralType, object>, object> Selector;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, string> Converter;

        internal PairToStringMapper(FSharpFunc<Tuple<SingleCameralType, object>, object> selector, FSharpFunc<object, string> converter)
        {
            this.Selector = selector;
            this.Converter = converter;
        }

        public override string Invoke(Tuple<SingleCameralType, object> x)
        {
            return Converter.Invoke(Selector.Invoke(x));
        }
    }

    /// <summary>
    /// Exception carrying one string detail, exposed as Data0. The string constructor stores it
    /// only in detail, not as the base Message. Equality and hashing look only at Data0, so two
    /// instances with the same detail are equal.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Exception)]
    public class InterpretationException:Exception, IStructuralEquatable
    {
        internal string detail;
        public InterpretationException(string data0)
        {
            this.detail = data0;
        }
        public InterpretationException() { }
        protected InterpretationException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Data0
        {
            get
            {
                return this.detail;
            }
        }
        /// <summary>
        /// hash starts at 0, so the shift terms add nothing. The result is the constant plus the
        /// detail's hash, or just the constant for a null detail.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if(this!=null)
            {
                int hash = 0;
                string data = this.Data0;
                int dataHash;
                if (data != null)
                {
                    dataHash = data.GetHashCode();
                }
                else
                {
                    dataHash = 0;
                }
                hash = -1640531527 + (dataHash + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Equal only to another InterpretationException, or a subclass, with the same Data0 by
        /// string.Equals; comp is unused.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if(this!=null)
            {
                Exception other = obj as Exception;
                if(other!=null)
                {
                    if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<InterpretationException>(other))
                    {
                        return string.Equals(this.Data0, ((InterpretationException)other).Data0);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Same rule as the comparer overload, for an Exception argument; null is unequal to an
        /// instance.
        /// </summary>
        public bool Equals(Exception obj)
        {
            if(this!=null)
            {
                if(obj!=null)
                {
                    if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<InterpretationException>(obj))
                    {
                        return string.Equals(this.Data0, ((InterpretationException)obj).Data0);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
         }
        /// <summary>
        /// An argument that is not an Exception becomes null through as, and the typed Equals then
        /// returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var vP = obj as Exception;
            if(this!=null)
            {
                return this.Equals(vP);
            }
            else
                return false;
        }
    }
}
}
