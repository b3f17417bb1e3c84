// Replacement for part of the Irony interpreter (Irony.Interpreter): operator dispatch keys and implementations.
using System;
using System.Collections.Generic;

namespace Irony.Interpreter
{
    /// <summary>Operator symbol together with the types of its two arguments.</summary>
    public sealed class OperatorDispatchKey : IEquatable<OperatorDispatchKey>
    {
        public readonly string Op;
        public readonly Type Arg1Type;
        public readonly Type Arg2Type;

        private OperatorDispatchKey(string op, Type arg1Type, Type arg2Type)
        {
            Op = op;
            Arg1Type = arg1Type;
            Arg2Type = arg2Type;
        }

        public static OperatorDispatchKey CreateFromTypes(string op, Type arg1Type, Type arg2Type)
        {
            return new OperatorDispatchKey(op, arg1Type, arg2Type);
        }

        public bool Equals(OperatorDispatchKey other)
        {
            return other != null && Op == other.Op && Arg1Type == other.Arg1Type && Arg2Type == other.Arg2Type;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as OperatorDispatchKey);
        }

        public override int GetHashCode()
        {
            return (Op.GetHashCode() * 31 + Arg1Type.GetHashCode()) * 31 + Arg2Type.GetHashCode();
        }
    }

    /// <summary>Operator method with the converters applied to its arguments and its result.</summary>
    public class OperatorImplementation
    {
        public readonly OperatorDispatchKey Key;
        public readonly Type CommonType;
        public readonly BinaryOperatorMethod BaseMethod;
        public readonly TypeConverter Arg1Converter;
        public readonly TypeConverter Arg2Converter;
        public readonly TypeConverter ResultConverter;

        public OperatorImplementation(OperatorDispatchKey key, Type commonType, BinaryOperatorMethod baseMethod,
            TypeConverter arg1Converter, TypeConverter arg2Converter, TypeConverter resultConverter)
        {
            Key = key;
            CommonType = commonType;
            BaseMethod = baseMethod;
            Arg1Converter = arg1Converter;
            Arg2Converter = arg2Converter;
            ResultConverter = resultConverter;
        }

        public object Evaluate(object arg1, object arg2)
        {
            if (Arg1Converter != null)
                arg1 = Arg1Converter(arg1);
            if (Arg2Converter != null)
                arg2 = Arg2Converter(arg2);
            var result = BaseMethod(arg1, arg2);
            return ResultConverter != null ? ResultConverter(result) : result;
        }
    }

    public class OperatorImplementationTable : Dictionary<OperatorDispatchKey, OperatorImplementation>
    {
    }

    /// <summary>Converters keyed by source and target type.</summary>
    public class TypeConverterTable
    {
        private readonly Dictionary<OperatorDispatchKey, TypeConverter> _converters = new Dictionary<OperatorDispatchKey, TypeConverter>();

        public void Add(Type fromType, Type toType, TypeConverter converter)
        {
            _converters[OperatorDispatchKey.CreateFromTypes(string.Empty, fromType, toType)] = converter;
        }

        public bool TryGetValue(Type fromType, Type toType, out TypeConverter converter)
        {
            return _converters.TryGetValue(OperatorDispatchKey.CreateFromTypes(string.Empty, fromType, toType), out converter);
        }
    }
}
