namespace LANBEREL.Tax.Transport {
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Serialization;

    internal static class OrderMapExtensions {
        /// <summary>
        /// Получает значение атрибута <see cref="XmlEnumAttribute"/> для указанного
        /// элемента перечисления <see cref="Enum"/>
        /// </summary>
        /// <param name="value">Элемент перечисления</param>
        public static string ToXmlEnumValue(this Enum value) {
            // Looks up the public static field for the enum member. Combined flag values have no
            // such field, so GetField returns null.
            var attributes = value.GetType().GetField(value.ToString(), BindingFlags.Static | BindingFlags.Public)?.GetCustomAttributes(
                typeof(XmlEnumAttribute), false);
            // Members without XmlEnum fall back to their C# name.
            if (attributes == null || attributes.Length == 0) return value.ToString();
            return ((XmlEnumAttribute)attributes.FirstOrDefault()).Name;
        }
    }
}
