using System;

namespace LANBEREL.Utility.Collections
{
    /// <summary>
    /// Catalog of named parameters: a key of type <typeparamref name="TKey"/> and any value.
    /// A value added as a Func&lt;object&gt; is computed anew on every read.
    /// </summary>
    public interface IParamsCatalog<TKey>
    {
        /// <summary>
        /// Adds the value under the key, replacing an earlier value of the key.
        /// </summary>
        IParamsCatalog<TKey> AddParameter(TKey key, object value);

        /// <summary>
        /// Adds a value that is computed by <paramref name="valueGetter"/> each time it is read.
        /// </summary>
        IParamsCatalog<TKey> AddParameter(TKey key, Func<object> valueGetter);

        /// <summary>
        /// The value of the key; null when the catalog lacks the key.
        /// </summary>
        object GetParameter(TKey key);

        /// <summary>
        /// Removes the key; nothing happens when the catalog lacks it.
        /// </summary>
        void RemoveParameter(TKey key);

        /// <summary>
        /// True when the catalog has the key.
        /// </summary>
        bool Contains(TKey key);

        /// <summary>
        /// True when the catalog has the key with a value of type <typeparamref name="TValue"/>.
        /// </summary>
        bool Contains<TValue>(TKey key);
    }
}
