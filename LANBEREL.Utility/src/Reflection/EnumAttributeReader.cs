using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LANBEREL.Utility.Reflection
{
    /// <summary>
    /// Reads attributes of enum members.
    /// </summary>
    public static class EnumAttributeReader
    {
        /// <summary>
        /// The public static fields (members) of an enum type.
        /// </summary>
        public static IEnumerable<FieldInfo> GetMembers(Type enumType)
        {
            return enumType.GetFields(BindingFlags.Public | BindingFlags.Static);
        }

        /// <summary>
        /// The first attribute of the given type on the member; null for a value that is no named member.
        /// </summary>
        public static TAttribute GetAttribute<TAttribute>(Enum value) where TAttribute : Attribute
        {
            return GetAttributes<TAttribute>(value).FirstOrDefault();
        }

        /// <summary>
        /// All attributes of the given type on the member.
        /// </summary>
        public static IEnumerable<TAttribute> GetAttributes<TAttribute>(Enum value) where TAttribute : Attribute
        {
            var type = value.GetType();
            var name = Enum.GetName(type, value);
            if (name == null)
                return Enumerable.Empty<TAttribute>();
            return type.GetField(name).GetCustomAttributes(typeof(TAttribute), false).Cast<TAttribute>();
        }

        /// <summary>
        /// Text code of the member (StringValue), see <see cref="StringValueAttribute.GetStringValueFrom"/>.
        /// </summary>
        public static string GetStringValueFrom(this Enum value)
        {
            return StringValueAttribute.GetStringValueFrom(value);
        }

        /// <summary>
        /// The member one of whose StringValues equals the text, see <see cref="StringValueAttribute.GetFromStringValue{T}"/>.
        /// </summary>
        public static T GetFromStringValue<T>(this string stringValue) where T : struct
        {
            return StringValueAttribute.GetFromStringValue<T>(stringValue);
        }

        /// <summary>
        /// Display text of the member (EnumDescription), see <see cref="EnumDescriptionAttribute.GetEnumDescriptionFrom"/>.
        /// </summary>
        public static string GetEnumDescriptionFrom(this Enum value)
        {
            return EnumDescriptionAttribute.GetEnumDescriptionFrom(value);
        }
    }
}
