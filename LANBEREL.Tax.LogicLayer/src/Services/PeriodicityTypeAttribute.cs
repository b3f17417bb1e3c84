using System;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Периодичность, к которой относится функция выборки.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PeriodicityTypeAttribute : Attribute
    {
        public PeriodicityTypeAttribute(PeriodicityType value)
        {
            Value = value;
        }

        public PeriodicityType Value { get; private set; }

        /// <summary>
        /// Периодичность члена перечисления; Unknown, если атрибута нет.
        /// </summary>
        public static PeriodicityType GetValueFor<TEnum>(TEnum value) where TEnum : struct
        {
            var attribute = EnumAttributeReader.GetAttribute<PeriodicityTypeAttribute>((Enum)(object)value);
            return attribute == null ? PeriodicityType.Unknown : attribute.Value;
        }
    }
}
