using System;

namespace LANBEREL.Utility.Lazy
{
    /// <summary>
    /// A value made by its loader on first read; the loader runs at most once.
    /// </summary>
    public class Lazy<T>
    {
        private readonly Func<T> _loader;
        private T _value;

        public Lazy(Func<T> loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// Whether the value has been made.
        /// </summary>
        public bool HasValue { get; private set; }

        public T Value
        {
            get
            {
                if (!HasValue)
                {
                    _value = _loader();
                    HasValue = true;
                }
                return _value;
            }
        }
    }
}
