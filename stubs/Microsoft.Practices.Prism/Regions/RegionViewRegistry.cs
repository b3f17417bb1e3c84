// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves: the
// views registered by region name, which each region of that name gets.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionViewRegistry
    {
        event EventHandler<ViewRegisteredEventArgs> ContentRegistered;

        /// <summary>
        /// New views of each registration for the region name.
        /// </summary>
        IEnumerable<object> GetContents(string regionName);

        void RegisterViewWithRegion(string regionName, Type viewType);

        void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate);
    }

    public class ViewRegisteredEventArgs : EventArgs
    {
        public ViewRegisteredEventArgs(string regionName, Func<object> getViewDelegate)
        {
            RegionName = regionName;
            GetView = getViewDelegate;
        }

        public string RegionName { get; private set; }

        public Func<object> GetView { get; private set; }
    }

    public class RegionViewRegistry : IRegionViewRegistry
    {
        private readonly IServiceLocator _serviceLocator;
        private readonly List<KeyValuePair<string, Func<object>>> _registrations = new List<KeyValuePair<string, Func<object>>>();

        public RegionViewRegistry(IServiceLocator serviceLocator)
        {
            _serviceLocator = serviceLocator;
        }

        /// <summary>
        /// This stub holds handlers strongly and lets a handler's exception pass unchanged. Prism 4
        /// keeps these listeners as weak delegates and wraps a failure in
        /// ViewRegistrationException.
        /// </summary>
        public event EventHandler<ViewRegisteredEventArgs> ContentRegistered;

        public IEnumerable<object> GetContents(string regionName)
        {
            Func<object>[] getViews;
            lock (_registrations)
            {
                getViews = _registrations.Where(r => r.Key == regionName).Select(r => r.Value).ToArray();
            }

            return getViews.Select(getView => getView()).ToList();
        }

        public void RegisterViewWithRegion(string regionName, Type viewType)
        {
            RegisterViewWithRegion(regionName, () => _serviceLocator.GetInstance(viewType));
        }

        public void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate)
        {
            lock (_registrations)
            {
                _registrations.Add(new KeyValuePair<string, Func<object>>(regionName, getContentDelegate));
            }

            var handler = ContentRegistered;
            if (handler != null)
            {
                handler(this, new ViewRegisteredEventArgs(regionName, getContentDelegate));
            }
        }
    }
}
