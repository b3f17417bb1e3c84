// Replacement for part of the Irony interpreter (Irony.Interpreter): the runtime that dispatches binary operators by argument types.
using System;
using Irony.Parsing;

namespace Irony.Interpreter
{
    /// <summary>
    /// Holds the language's value types, converters and operator table. A language fills them by
    /// overriding the Init methods, which the constructor calls.
    /// </summary>
    public class LanguageRuntime
    {
        public readonly LanguageData Language;
        public readonly TypeList BaseTypeSequence = new TypeList();
        public readonly TypeConverterTable TypeConverters = new TypeConverterTable();
        protected OperatorImplementationTable _baseOperatorImplementations = new OperatorImplementationTable();

        /// <summary>Applied to the results of comparison operators; null leaves them as they are.</summary>
        protected TypeConverter BoolResultConverter;

        public LanguageRuntime(LanguageData language)
        {
            Language = language;
            InitBaseTypeList();
            InitTypeConverters();
            InitOperatorImplementations();
        }

        public virtual void InitBaseTypeList()
        {
        }

        public virtual void InitTypeConverters()
        {
        }

        public virtual void InitOperatorImplementations()
        {
        }

        public static object ConvertAnyToString(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        protected void AddImplementation(string op, Type baseType, BinaryOperatorMethod baseMethod)
        {
            AddImplementation(op, baseType, baseMethod, null);
        }

        protected void AddImplementation(string op, Type baseType, BinaryOperatorMethod baseMethod, TypeConverter resultConverter)
        {
            var key = OperatorDispatchKey.CreateFromTypes(op, baseType, baseType);
            _baseOperatorImplementations[key] = new OperatorImplementation(key, baseType, baseMethod, null, null, resultConverter);
        }

        /// <summary>
        /// Runs the implementation registered for the argument types; when there is none, one argument
        /// is converted to the other's type and that type's implementation is run.
        /// </summary>
        public object ExecuteBinaryOperator(string op, object arg1, object arg2)
        {
            Type type1 = arg1.GetType(), type2 = arg2.GetType();
            OperatorImplementation impl;
            if (_baseOperatorImplementations.TryGetValue(OperatorDispatchKey.CreateFromTypes(op, type1, type2), out impl))
                return impl.Evaluate(arg1, arg2);
            TypeConverter converter;
            if (TypeConverters.TryGetValue(type1, type2, out converter)
                && _baseOperatorImplementations.TryGetValue(OperatorDispatchKey.CreateFromTypes(op, type2, type2), out impl))
                return impl.Evaluate(converter(arg1), arg2);
            if (TypeConverters.TryGetValue(type2, type1, out converter)
                && _baseOperatorImplementations.TryGetValue(OperatorDispatchKey.CreateFromTypes(op, type1, type1), out impl))
                return impl.Evaluate(arg1, converter(arg2));
            throw new RuntimeException(string.Format("Operator '{0}' is not defined for types {1} and {2}", op, type1.Name, type2.Name));
        }
    }
}
