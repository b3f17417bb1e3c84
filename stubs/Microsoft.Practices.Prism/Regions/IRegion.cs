// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves: the
// contracts of regions (named places in the windows that show views) and of their managers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        /// <summary>
        /// A new, empty manager, for a part of the windows whose region names are kept apart.
        /// </summary>
        IRegionManager CreateRegionManager();
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        /// <summary>
        /// The region of that name; fails when there is none.
        /// </summary>
        IRegion this[string regionName] { get; }

        /// <summary>
        /// Registers the region under its name; fails when the name is taken.
        /// </summary>
        void Add(IRegion region);

        bool Remove(string regionName);

        bool ContainsRegionWithName(string regionName);
    }

    /// <summary>
    /// A live list of views that tells of each view added or removed.
    /// </summary>
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }

    public interface INavigateAsync
    {
        /// <summary>
        /// Navigates to <paramref name="target"/> (a view name, optionally with a query) and
        /// reports the outcome to <paramref name="navigationCallback"/>.
        /// </summary>
        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
    }

    public interface IRegion : INavigateAsync
    {
        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        string Name { get; set; }

        /// <summary>
        /// The manager the region is registered with, or null.
        /// </summary>
        IRegionManager RegionManager { get; set; }

        IRegionBehaviorCollection Behaviors { get; }

        IRegionNavigationService NavigationService { get; }

        IRegionManager Add(object view);

        IRegionManager Add(object view, string viewName);

        /// <summary>
        /// Adds a view and gives it the region's manager, or a new one of its own when
        /// <paramref name="createRegionManagerScope"/>, which is returned.
        /// </summary>
        IRegionManager Add(object view, string viewName, bool createRegionManagerScope);

        void Remove(object view);

        void Activate(object view);

        void Deactivate(object view);

        object GetView(string viewName);
    }

    public interface IRegionBehavior
    {
        IRegion Region { get; set; }

        void Attach();
    }

    public interface IRegionBehaviorCollection : IEnumerable<KeyValuePair<string, IRegionBehavior>>
    {
        /// <summary>
        /// Adds the behavior under <paramref name="key"/> and attaches it to the region.
        /// </summary>
        void Add(string key, IRegionBehavior regionBehavior);

        bool ContainsKey(string key);

        IRegionBehavior this[string key] { get; }
    }

    /// <summary>
    /// The behaviors every new region gets, by key.
    /// </summary>
    public interface IRegionBehaviorFactory : IEnumerable<string>
    {
        void AddIfMissing(string behaviorKey, Type behaviorType);

        bool ContainsKey(string behaviorKey);

        IRegionBehavior CreateFromKey(string key);
    }

    /// <summary>
    /// Makes a region for a control and ties the two together.
    /// </summary>
    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }
}
