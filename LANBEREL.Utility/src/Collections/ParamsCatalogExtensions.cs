namespace LANBEREL.Utility.Collections
{
    public static class ParamsCatalogExtensions
    {
        /// <summary>
        /// Adds the value only when it is neither null nor empty.
        /// </summary>
        public static IParamsCatalog<TKey> AddIfNotEmpty<TKey>(this IParamsCatalog<TKey> catalog, TKey key, string value)
        {
            if (!string.IsNullOrEmpty(value))
                catalog.AddParameter(key, value);
            return catalog;
        }
    }
}
