using System;

namespace LANBEREL.Utility.Collections
{
    /// <summary>
    /// Copying of parameter catalogs.
    /// </summary>
    public static class ParamsCatalogCloneExtensions
    {
        /// <summary>
        /// A new catalog with the same keys, values and value getters, so parameters added to the
        /// copy do not reach the original.
        /// </summary>
        public static IParamsCatalog<TKey> Clone<TKey>(this IParamsCatalog<TKey> catalog)
        {
            var paramsCatalog = catalog as ParamsCatalog<TKey>;
            if (paramsCatalog == null)
                throw new NotSupportedException("Копирование поддерживается только для ParamsCatalog.");

            return paramsCatalog.CloneCatalog();
        }
    }
}
