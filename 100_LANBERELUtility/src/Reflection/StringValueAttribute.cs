using System;
using System.Linq;
using System.Reflection;

namespace LANBEREL.Utility.Reflection
{
    /// <summary>
    /// Text code of an enum member (or any other field).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
            : this(value, Category.NoCategory)
        {
        }

        public StringValueAttribute(string value, int category)
            : this(value, (Category)category)
        {
        }

        public StringValueAttribute(string value, Category category)
        {
            StringValue = value;
            Category = category;
        }

        public StringValueAttribute(string value, CultureValue culture)
            : this(value, Category.NoCategory)
        {
            Culture = culture;
        }

        /// <summary>
        /// Text code.
        /// </summary>
        public string StringValue { get; private set; }

        public Category Category { get; private set; }

        public CultureValue Culture { get; private set; }

        /// <summary>
        /// Text code of the member; the member name when it has no StringValue.
        /// </summary>
        public static string GetStringValueFrom(Enum value)
        {
            if (value == null)
                return null;
            var attribute = EnumAttributeReader.GetAttribute<StringValueAttribute>(value);
            return attribute != null ? attribute.StringValue : value.ToString();
        }

        /// <summary>
        /// The member whose StringValue equals <paramref name="stringValue"/>; null when none does.
        /// </summary>
        public static T? TryGetFromStringValue<T>(string stringValue) where T : struct
        {
            foreach (var field in EnumAttributeReader.GetMembers(typeof(T)))
            {
                var attribute = field.GetCustomAttributes(typeof(StringValueAttribute), false)
                    .Cast<StringValueAttribute>().FirstOrDefault();
                if (attribute != null && attribute.StringValue == stringValue)
                    return (T)field.GetValue(null);
            }
            return null;
        }
    }

    /// <summary>
    /// Category of a string value.
    /// </summary>
    public enum Category
    {
        NoCategory = 0
    }

    /// <summary>
    /// Whether a string value depends on the culture.
    /// </summary>
    public enum CultureValue
    {
        Culture = 0,
        NotCare = 1
    }
}
