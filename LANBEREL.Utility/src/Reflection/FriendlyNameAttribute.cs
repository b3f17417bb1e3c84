using System;
using System.Reflection;
using System.Resources;

namespace LANBEREL.Utility.Reflection
{
    /// <summary>
    /// Localized name taken from a resource class. On an enum type it names the resource class
    /// whose keys are "EnumType_Member"; on a member it may name the key itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class FriendlyNameAttribute : Attribute
    {
        public FriendlyNameAttribute(Type resourceType)
            : this(resourceType, null)
        {
        }

        public FriendlyNameAttribute(Type resourceType, string resourceKey)
        {
            ResourceType = resourceType;
            ResourceKey = resourceKey;
        }

        public Type ResourceType { get; private set; }

        public string ResourceKey { get; private set; }

        /// <summary>
        /// The text stored under <paramref name="key"/> (or under ResourceKey) in the resource class;
        /// null when the class has no such text.
        /// </summary>
        public string GetText(string key)
        {
            key = ResourceKey ?? key;
            if (ResourceType == null || key == null)
                return null;
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            var managerProperty = ResourceType.GetProperty("ResourceManager", flags);
            var manager = managerProperty != null ? managerProperty.GetValue(null, null) as ResourceManager : null;
            if (manager != null)
            {
                var cultureProperty = ResourceType.GetProperty("Culture", flags);
                var culture = cultureProperty != null ? cultureProperty.GetValue(null, null) as System.Globalization.CultureInfo : null;
                return manager.GetString(key, culture);
            }
            var property = ResourceType.GetProperty(key, flags);
            return property != null ? property.GetValue(null, null) as string : null;
        }

        /// <summary>
        /// Friendly name of the member of <paramref name="enumType"/> with the value <paramref name="value"/>:
        /// the member's own FriendlyName, else the enum type's resource text "EnumType_Member",
        /// else the member name.
        /// </summary>
        public static string EnumFriendlyName(Type enumType, int value)
        {
            var member = (Enum)Enum.ToObject(enumType, value);
            return GetFriendlyName(member);
        }

        internal static string GetFriendlyName(Enum value)
        {
            var enumType = value.GetType();
            var name = Enum.GetName(enumType, value);
            if (name == null)
                return value.ToString();
            var key = enumType.Name + "_" + name;
            var field = enumType.GetField(name);
            var own = (FriendlyNameAttribute)GetCustomAttribute(field, typeof(FriendlyNameAttribute));
            string text = null;
            if (own != null)
                text = own.GetText(key);
            if (text == null)
            {
                var typeAttribute = (FriendlyNameAttribute)GetCustomAttribute(enumType, typeof(FriendlyNameAttribute));
                if (typeAttribute != null)
                    text = typeAttribute.GetText(key);
            }
            return text ?? name;
        }
    }
}
