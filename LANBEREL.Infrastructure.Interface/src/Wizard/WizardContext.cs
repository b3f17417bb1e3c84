/*
 * Stores named values and type-keyed service instances that wizard steps share. Adding under an
 * existing name or type replaces the old entry, and lookups for absent keys return a default
 * instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Wizard
{
    /// <summary>
    /// Контекст мастера: именованные переменные и сервисы, передаваемые между шагами
    /// </summary>
    public class WizardContext : IWizardContext
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public IWizardContext Clone()
        {
            // Both dictionaries are copied entry by entry, so the clone can gain or lose entries
            // on its own while still referring to the same item and service objects.
            var clone = new WizardContext();
            foreach (var item in _items)
            {
                clone._items[item.Key] = item.Value;
            }
            foreach (var service in _services)
            {
                clone._services[service.Key] = service.Value;
            }
            return clone;
        }

        public void AddItem<TItem>(string itemName, TItem item)
        {
            _items[itemName] = item;
        }

        /// <summary>
        /// Возвращает переменную; для неизвестного имени - значение по умолчанию.
        /// </summary>
        public TItem GetItem<TItem>(string itemName)
        {
            object item;
            // A stored value of an incompatible type makes the cast throw InvalidCastException.
            return _items.TryGetValue(itemName, out item) ? (TItem)item : default(TItem);
        }

        public void AddService<TService>(TService serviceInstance) where TService : class
        {
            // The key is the generic argument, not the runtime type, so a service added as an
            // interface is found only through that same interface.
            _services[typeof(TService)] = serviceInstance;
        }

        public TService GetService<TService>() where TService : class
        {
            object service;
            return _services.TryGetValue(typeof(TService), out service) ? (TService)service : null;
        }
    }
}
