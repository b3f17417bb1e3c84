using System;
using System.Collections.Generic;

namespace LANBEREL.Utility.Collections
{
    /// <summary>
    /// Catalog of named parameters kept in a dictionary.
    /// </summary>
    public class ParamsCatalog<TKey> : IParamsCatalog<TKey>
    {
        private readonly Dictionary<TKey, object> _parameters = new Dictionary<TKey, object>();

        public ParamsCatalog()
        {
        }

        /// <summary>
        /// A catalog holding a copy of the given parameters.
        /// </summary>
        public ParamsCatalog(IDictionary<TKey, object> parameters)
        {
            if (parameters != null)
            {
                foreach (var pair in parameters)
                    _parameters[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// The keys the catalog holds.
        /// </summary>
        public IEnumerable<TKey> Keys
        {
            get { return _parameters.Keys; }
        }

        /// <summary>
        /// A new catalog with the same keys, values and value getters.
        /// </summary>
        internal ParamsCatalog<TKey> CloneCatalog()
        {
            return new ParamsCatalog<TKey>(_parameters);
        }

        public IParamsCatalog<TKey> AddParameter(TKey key, object value)
        {
            _parameters[key] = value;
            return this;
        }

        public IParamsCatalog<TKey> AddParameter(TKey key, Func<object> valueGetter)
        {
            _parameters[key] = valueGetter;
            return this;
        }

        public object GetParameter(TKey key)
        {
            object value;
            if (!_parameters.TryGetValue(key, out value))
                return null;
            // Only a getter given as Func<object> is computed; other delegates are values themselves.
            if (value != null && value.GetType() == typeof(Func<object>))
                return ((Func<object>)value)();
            return value;
        }

        public void RemoveParameter(TKey key)
        {
            _parameters.Remove(key);
        }

        public bool Contains(TKey key)
        {
            return _parameters.ContainsKey(key);
        }

        public bool Contains<TValue>(TKey key)
        {
            object value;
            return _parameters.TryGetValue(key, out value) && value is TValue;
        }
    }
}
