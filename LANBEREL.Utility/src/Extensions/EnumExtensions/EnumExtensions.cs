using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Utility.Extensions.EnumExtensions
{
    /// <summary>
    /// Maps enum members to the texts of their attributes (StringValue, EnumDescription,
    /// FriendlyName, XmlEnum) and back.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Text code (StringValue) of the member; the member name when it has none.
        /// </summary>
        public static string ToStringValue(this Enum value)
        {
            return StringValueAttribute.GetStringValueFrom(value);
        }

        /// <summary>
        /// Display text (EnumDescription) of the member; the member name when it has none.
        /// </summary>
        public static string ToDescription(this Enum value)
        {
            return EnumDescriptionAttribute.GetEnumDescriptionFrom(value);
        }

        /// <summary>
        /// Every description of the member: its EnumDescription and each MultipleEnumDescription.
        /// </summary>
        public static List<string> ToDescriptionList(this Enum value)
        {
            var result = EnumAttributeReader.GetAttributes<EnumDescriptionAttribute>(value).Select(a => a.Description).ToList();
            result.AddRange(EnumAttributeReader.GetAttributes<MultipleEnumDescriptionAttribute>(value).Select(a => a.Description));
            return result;
        }

        /// <summary>
        /// Localized name of the member taken from the FriendlyName resource class.
        /// </summary>
        public static string FriendlyName(this Enum value)
        {
            return value == null ? null : FriendlyNameAttribute.GetFriendlyName(value);
        }

        /// <summary>
        /// Name of the member in XML (XmlEnum); the member name when it has none.
        /// </summary>
        public static string ToXmlEnumName(this Enum value)
        {
            var attribute = EnumAttributeReader.GetAttribute<XmlEnumAttribute>(value);
            return attribute != null && attribute.Name != null ? attribute.Name : value.ToString();
        }

        /// <summary>
        /// The member whose XmlEnum name (or member name, when it has no XmlEnum) equals the text.
        /// </summary>
        /// <exception cref="ArgumentException">No member has that name.</exception>
        public static T GetXmlEnumValue<T>(this string xmlName) where T : struct
        {
            T result;
            if (TryFind(xmlName, StringComparison.Ordinal, out result, XmlNames))
                return result;
            throw new ArgumentException(string.Format("Value '{0}' is not an XML name of {1}", xmlName, typeof(T).Name), "xmlName");
        }

        /// <summary>
        /// As <see cref="GetXmlEnumValue{T}"/>, but gives <paramref name="defaultValue"/> when no member matches.
        /// </summary>
        public static T GetXmlEnumValueOrDefault<T>(this string xmlName, T defaultValue) where T : struct
        {
            T result;
            return TryFind(xmlName, StringComparison.Ordinal, out result, XmlNames) ? result : defaultValue;
        }

        /// <summary>
        /// The member whose StringValue equals the text.
        /// </summary>
        /// <exception cref="ArgumentException">No member has that StringValue.</exception>
        public static T FromStringValue<T>(this string stringValue, StringComparison comparison = StringComparison.Ordinal) where T : struct
        {
            T result;
            if (TryFind(stringValue, comparison, out result, StringValues))
                return result;
            throw new ArgumentException(string.Format("Value '{0}' is not a string value of {1}", stringValue, typeof(T).Name), "stringValue");
        }

        /// <summary>
        /// The member whose StringValue equals the text; null when none does.
        /// </summary>
        public static T? TryFromStringValue<T>(this string stringValue, StringComparison comparison = StringComparison.Ordinal) where T : struct
        {
            T result;
            return TryFind(stringValue, comparison, out result, StringValues) ? result : (T?)null;
        }

        /// <summary>
        /// The member whose EnumDescription, or one of whose MultipleEnumDescription, equals the text.
        /// </summary>
        /// <exception cref="ArgumentException">No member has that description.</exception>
        public static T FromDescription<T>(this string description, StringComparison comparison = StringComparison.Ordinal) where T : struct
        {
            T result;
            if (TryFind(description, comparison, out result, Descriptions))
                return result;
            throw new ArgumentException(string.Format("Value '{0}' is not a description of {1}", description, typeof(T).Name), "description");
        }

        /// <summary>
        /// The member carrying an attribute <typeparamref name="TAttribute"/> that <paramref name="isMatch"/>
        /// accepts for the text prepared by <paramref name="prepare"/>.
        /// </summary>
        /// <exception cref="ArgumentException">No member matches.</exception>
        public static TEnum FromAttributeBase<TEnum, TAttribute>(this string value, StringComparison comparison,
            Func<string, string> prepare, Func<TAttribute, string, bool> isMatch)
            where TEnum : struct
            where TAttribute : Attribute
        {
            var text = prepare != null ? prepare(value) : value;
            foreach (var field in EnumAttributeReader.GetMembers(typeof(TEnum)))
            {
                if (field.GetCustomAttributes(typeof(TAttribute), false).Cast<TAttribute>().Any(a => isMatch(a, text)))
                    return (TEnum)field.GetValue(null);
            }
            // A member whose name equals the text under the given comparison.
            foreach (var field in EnumAttributeReader.GetMembers(typeof(TEnum)))
            {
                if (string.Equals(field.Name, text, comparison))
                    return (TEnum)field.GetValue(null);
            }
            throw new ArgumentException(string.Format("Value '{0}' matches no member of {1}", value, typeof(TEnum).Name), "value");
        }

        /// <summary>
        /// A value read from the member's attribute <typeparamref name="TAttribute"/>;
        /// <paramref name="defaultValue"/> when the member has no such attribute.
        /// </summary>
        public static TValue ToAttributeValue<TAttribute, TValue>(this Enum value, Func<TAttribute, TValue> selector,
            TValue defaultValue = default(TValue))
            where TAttribute : Attribute
        {
            var attribute = EnumAttributeReader.GetAttribute<TAttribute>(value);
            return attribute != null ? selector(attribute) : defaultValue;
        }

        /// <summary>
        /// The members whose friendly name contains the text, ignoring case.
        /// </summary>
        public static IEnumerable<T> FilterEnumByFriendlyName<T>(this string text) where T : struct
        {
            var result = new List<T>();
            if (text == null)
                return result;
            foreach (var member in Enum.GetValues(typeof(T)).Cast<Enum>())
            {
                var name = member.FriendlyName();
                if (name != null && name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    result.Add((T)(object)member);
            }
            return result;
        }

        /// <summary>
        /// True when the value equals one of <paramref name="values"/>.
        /// </summary>
        public static bool IsAnyOf<T>(this T value, params T[] values) where T : struct
        {
            return values != null && values.Contains(value);
        }

        /// <summary>
        /// All members of the enum type of <paramref name="value"/>.
        /// </summary>
        public static List<T> ConvertToList<T>(T value) where T : struct
        {
            return Enum.GetValues(value.GetType()).Cast<T>().ToList();
        }

        /// <summary>
        /// True when every bit of <paramref name="flag"/> is set in <paramref name="value"/>.
        /// </summary>
        public static bool Contains<T>(this T value, T flag) where T : struct
        {
            var flagBits = Convert.ToInt64(flag);
            return (Convert.ToInt64(value) & flagBits) == flagBits;
        }

        private static IEnumerable<string> StringValues(FieldInfo field)
        {
            return field.GetCustomAttributes(typeof(StringValueAttribute), false).Cast<StringValueAttribute>().Select(a => a.StringValue);
        }

        private static IEnumerable<string> Descriptions(FieldInfo field)
        {
            return field.GetCustomAttributes(typeof(EnumDescriptionAttribute), false).Cast<EnumDescriptionAttribute>().Select(a => a.Description)
                .Concat(field.GetCustomAttributes(typeof(MultipleEnumDescriptionAttribute), false).Cast<MultipleEnumDescriptionAttribute>().Select(a => a.Description));
        }

        private static IEnumerable<string> XmlNames(FieldInfo field)
        {
            var attribute = field.GetCustomAttributes(typeof(XmlEnumAttribute), false).Cast<XmlEnumAttribute>().FirstOrDefault();
            return new[] { attribute != null && attribute.Name != null ? attribute.Name : field.Name };
        }

        private static bool TryFind<T>(string text, StringComparison comparison, out T result, Func<FieldInfo, IEnumerable<string>> texts)
        {
            foreach (var field in EnumAttributeReader.GetMembers(typeof(T)))
            {
                if (texts(field).Any(t => string.Equals(t, text, comparison)))
                {
                    result = (T)field.GetValue(null);
                    return true;
                }
            }
            result = default(T);
            return false;
        }
    }
}
