using System;

namespace LANBEREL.Utility.Reflection
{
    /// <summary>
    /// Display text of an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public class EnumDescriptionAttribute : Attribute
    {
        public EnumDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }

        /// <summary>
        /// Display text of the member; the member name when it has no EnumDescription.
        /// </summary>
        public static string GetEnumDescriptionFrom(Enum value)
        {
            if (value == null)
                return null;
            var attribute = EnumAttributeReader.GetAttribute<EnumDescriptionAttribute>(value);
            return attribute != null ? attribute.Description : value.ToString();
        }
    }

    /// <summary>
    /// One of several descriptions (exchange codes) that all stand for the same member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class MultipleEnumDescriptionAttribute : Attribute
    {
        public MultipleEnumDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    /// <summary>
    /// Marks the enum members shown in the user interface filters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class UIFilterAttribute : Attribute
    {
        /// <summary>
        /// The members of <typeparamref name="T"/> marked with UIFilter.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<T> GetAllWithAttribute<T>() where T : struct
        {
            var result = new System.Collections.Generic.List<T>();
            foreach (var field in EnumAttributeReader.GetMembers(typeof(T)))
            {
                if (field.IsDefined(typeof(UIFilterAttribute), false))
                    result.Add((T)field.GetValue(null));
            }
            return result;
        }
    }
}
