// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves: the
// base of region behaviors and the factory of the behaviors every new region gets.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public abstract class RegionBehavior : IRegionBehavior
    {
        public IRegion Region { get; set; }

        public void Attach()
        {
            OnAttach();
        }

        protected abstract void OnAttach();
    }

    /// <summary>
    /// Behavior types by key; each region gets a new behavior of each, from the service locator.
    /// </summary>
    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly IServiceLocator _serviceLocator;
        private readonly Dictionary<string, Type> _behaviorTypes = new Dictionary<string, Type>();

        public RegionBehaviorFactory(IServiceLocator serviceLocator)
        {
            _serviceLocator = serviceLocator;
        }

        public void AddIfMissing(string behaviorKey, Type behaviorType)
        {
            if (!_behaviorTypes.ContainsKey(behaviorKey))
            {
                _behaviorTypes.Add(behaviorKey, behaviorType);
            }
        }

        public bool ContainsKey(string behaviorKey)
        {
            return _behaviorTypes.ContainsKey(behaviorKey);
        }

        public IRegionBehavior CreateFromKey(string key)
        {
            return (IRegionBehavior)_serviceLocator.GetInstance(_behaviorTypes[key]);
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _behaviorTypes.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
