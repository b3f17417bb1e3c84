/*
 * Maps strings to members of an enum type T and back through StringValueAttribute, so callers can
 * name enum members by their attribute text; construction throws for any T that is not an enum.
 */
using LANBEREL.Utility.IO;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.Utility.Reflection;
using System;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    public class DicConverterFromAttribute<T> : IStringToEnumConverter<T>, IConverter<string, T>
        where T: struct, IComparable, IConvertible, IFormattable
    {
        private Type currentType;

        public DicConverterFromAttribute()
        {
            currentType = typeof(T);

            if (!currentType.IsEnum)
                throw new Exception(string.Format("Тим {0} не является перечислением!", currentType.Name));
        }

        public T Convert(string valueName)
        {
            return StringValueAttribute.GetFromStringValue<T>(valueName);
        }

        public string ConvertBack(T entity)
        {
            // The detour through object is needed because a generic T cannot be cast straight to
            // Enum.
            return StringValueAttribute.GetStringValueFrom((Enum)(object)entity);
        }
    }
}
