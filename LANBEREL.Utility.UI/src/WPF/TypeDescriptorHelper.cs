using System.ComponentModel;

namespace LANBEREL.Utility.WPF
{
    public static class TypeDescriptorHelper
    {
        /// <summary>
        /// Makes <typeparamref name="TConverter"/> the type converter of
        /// <typeparamref name="TExpression"/>, so that XamlWriter writes such expressions (bindings)
        /// back as markup instead of their current values.
        /// </summary>
        public static void RegisterExpressionConvertor<TExpression, TConverter>() where TConverter : TypeConverter
        {
            TypeDescriptor.AddAttributes(typeof(TExpression), new TypeConverterAttribute(typeof(TConverter)));
        }
    }
}
