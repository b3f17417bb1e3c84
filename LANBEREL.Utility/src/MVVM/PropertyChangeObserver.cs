using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Tells whether any of the registered properties now differs from its value when it was
    /// registered (or when Reset was last called), for "save the changes?" prompts. The callback
    /// runs on each change notice of a registered property.
    /// </summary>
    public class PropertyChangeObserver
    {
        private readonly Action _changed;
        private readonly List<WatchedProperty> _properties = new List<WatchedProperty>();

        public PropertyChangeObserver(Action changed)
        {
            _changed = changed;
        }

        public bool HasChanges
        {
            get
            {
                lock (_properties)
                {
                    return _properties.Any(x => x.IsChanged);
                }
            }
        }

        /// <summary>
        /// Registers the property the lambda reads, as in <c>Create(() => Name)</c>.
        /// </summary>
        public void Create<T>(Expression<Func<T>> propertyExpression)
        {
            var property = new WatchedProperty(propertyExpression, () => _changed());
            lock (_properties)
            {
                _properties.Add(property);
            }
        }

        /// <summary>
        /// Takes the present values as unchanged, as after a save.
        /// </summary>
        public void Reset()
        {
            lock (_properties)
            {
                _properties.ForEach(x => x.Accept());
            }
        }
    }
}
