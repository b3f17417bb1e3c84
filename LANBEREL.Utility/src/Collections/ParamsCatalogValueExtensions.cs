namespace LANBEREL.Utility.Collections
{
    public static class ParamsCatalogValueExtensions
    {
        /// <summary>
        /// The value of the key as <typeparamref name="TValue"/>; default when the catalog lacks
        /// the key or holds a value of another type.
        /// </summary>
        public static TValue GetParameter<TValue>(this IParamsCatalog<object> catalog, object key)
        {
            var value = catalog.GetParameter(key);
            return value is TValue ? (TValue)value : default(TValue);
        }
    }
}
