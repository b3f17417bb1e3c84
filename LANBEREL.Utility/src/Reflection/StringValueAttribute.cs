using System;
using System.Linq;
using System.Reflection;

namespace LANBEREL.Utility.Reflection
{
    /// <summary>
    /// Text code of an enum member (or any other field). A member may carry several codes, told
    /// apart by their index; its own code is the one with the lowest index, and each of them maps
    /// back to the member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
            : this(value, Category.NoCategory)
        {
        }

        public StringValueAttribute(string value, int index)
            : this(value, Category.NoCategory)
        {
            Index = index;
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
        /// Order of the code among the codes of one member.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Text code of the member; the member name when it has no StringValue.
        /// </summary>
        public static string GetStringValueFrom(Enum value)
        {
            if (value == null)
                return null;
            var attribute = EnumAttributeReader.GetAttributes<StringValueAttribute>(value)
                .OrderBy(a => a.Index).FirstOrDefault();
            return attribute != null ? attribute.StringValue : value.ToString();
        }

        /// <summary>
        /// The member whose StringValue equals <paramref name="stringValue"/>; null when none does.
        /// </summary>
        public static T? TryGetFromStringValue<T>(string stringValue) where T : struct
        {
            foreach (var field in EnumAttributeReader.GetMembers(typeof(T)))
            {
                if (field.GetCustomAttributes(typeof(StringValueAttribute), false)
                    .Cast<StringValueAttribute>().Any(a => a.StringValue == stringValue))
                    return (T)field.GetValue(null);
            }
            return null;
        }

        /// <summary>
        /// The member one of whose StringValues equals <paramref name="stringValue"/>.
        /// </summary>
        /// <exception cref="ArgumentException">No member has that StringValue.</exception>
        public static T GetFromStringValue<T>(string stringValue) where T : struct
        {
            var member = TryGetFromStringValue<T>(stringValue);
            if (member == null)
                throw new ArgumentException(string.Format("Value '{0}' is not a string value of {1}", stringValue, typeof(T).Name), "stringValue");
            return member.Value;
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
