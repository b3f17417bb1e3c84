// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves:
// regions, each a list of views of which some are active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// A region in which any number of views may be active.
    /// </summary>
    public class Region : IRegion
    {
        private readonly List<ItemMetadata> _items = new List<ItemMetadata>();
        private readonly ViewsCollection _views;
        private readonly ViewsCollection _activeViews;
        private readonly RegionBehaviorCollection _behaviors;
        private IRegionNavigationService _navigationService;

        public Region()
        {
            _views = new ViewsCollection(_items, item => true);
            _activeViews = new ViewsCollection(_items, item => item.IsActive);
            _behaviors = new RegionBehaviorCollection(this);
        }

        public virtual IViewsCollection Views
        {
            get { return _views; }
        }

        public virtual IViewsCollection ActiveViews
        {
            get { return _activeViews; }
        }

        /// <summary>
        /// In this stub any name, null included, may be set at any time. Prism 4 throws when a name
        /// already set is changed, or when the name is set to null or empty, and it raises
        /// PropertyChanged.
        /// </summary>
        public string Name { get; set; }

        public IRegionManager RegionManager { get; set; }

        public IRegionBehaviorCollection Behaviors
        {
            get { return _behaviors; }
        }

        public IRegionNavigationService NavigationService
        {
            // This stub builds the service itself; Prism 4 gets the IRegionNavigationService from
            // ServiceLocator.Current and then sets its Region.
            get { return _navigationService ?? (_navigationService = new RegionNavigationService(this)); }
        }

        public IRegionManager Add(object view)
        {
            return Add(view, null, false);
        }

        public IRegionManager Add(object view, string viewName)
        {
            return Add(view, viewName, false);
        }

        public virtual IRegionManager Add(object view, string viewName, bool createRegionManagerScope)
        {
            if (_items.Any(i => ReferenceEquals(i.View, view)))
            {
                throw new InvalidOperationException("The view is already in region '" + Name + "'.");
            }

            var manager = createRegionManagerScope ? RegionManager.CreateRegionManager() : RegionManager;

            // Regions inside the view register with this manager.
            var dependencyObject = view as DependencyObject;
            if (dependencyObject != null && manager != null)
            {
                Regions.RegionManager.SetRegionManager(dependencyObject, manager);
            }

            // This stub lets two views share a name, and GetView then returns the first one added;
            // Prism 4 throws InvalidOperationException when the name is already in the region.
            _items.Add(new ItemMetadata { View = view, Name = viewName });
            Refresh();
            return manager;
        }

        public virtual void Remove(object view)
        {
            var item = Find(view);
            _items.Remove(item);

            var dependencyObject = view as DependencyObject;
            if (dependencyObject != null && RegionManager != null && Regions.RegionManager.GetRegionManager(dependencyObject) == RegionManager)
            {
                dependencyObject.ClearValue(Regions.RegionManager.RegionManagerProperty);
            }

            Refresh();
        }

        public virtual void Activate(object view)
        {
            var item = Find(view);
            if (!item.IsActive)
            {
                item.IsActive = true;
                Refresh();
            }
        }

        public virtual void Deactivate(object view)
        {
            var item = Find(view);
            if (item.IsActive)
            {
                item.IsActive = false;
                Refresh();
            }
        }

        public object GetView(string viewName)
        {
            // In this stub a null name finds the first view that was added without a name; Prism 4
            // throws ArgumentException for a null or empty name.
            return _items.Where(i => i.Name == viewName).Select(i => i.View).FirstOrDefault();
        }

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            NavigationService.RequestNavigate(target, navigationCallback);
        }

        private ItemMetadata Find(object view)
        {
            var item = _items.FirstOrDefault(i => ReferenceEquals(i.View, view));
            if (item == null)
            {
                throw new ArgumentException("The view is not in region '" + Name + "'.", "view");
            }

            return item;
        }

        private void Refresh()
        {
            _views.Refresh();
            _activeViews.Refresh();
        }
    }

    /// <summary>
    /// A region with at most one active view: activating a view deactivates the other.
    /// </summary>
    public class SingleActiveRegion : Region
    {
        public override void Activate(object view)
        {
            var current = ActiveViews.FirstOrDefault();
            if (current != null && !ReferenceEquals(current, view))
            {
                Deactivate(current);
            }

            base.Activate(view);
        }
    }

    /// <summary>
    /// A region whose views are all active at all times.
    /// </summary>
    public class AllActiveRegion : Region
    {
        public override IViewsCollection ActiveViews
        {
            get { return Views; }
        }

        public override void Deactivate(object view)
        {
            throw new InvalidOperationException("The views of region '" + Name + "' cannot be deactivated.");
        }
    }

    internal class ItemMetadata
    {
        public object View { get; set; }

        public string Name { get; set; }

        public bool IsActive { get; set; }
    }

    /// <summary>
    /// The views of a region that pass a filter, in the order they were added; brought up to
    /// date one change at a time, so that a handler may change the region again.
    /// </summary>
    internal class ViewsCollection : IViewsCollection
    {
        private readonly List<ItemMetadata> _source;
        private readonly Func<ItemMetadata, bool> _filter;
        private readonly List<object> _views = new List<object>();

        public ViewsCollection(List<ItemMetadata> source, Func<ItemMetadata, bool> filter)
        {
            _source = source;
            _filter = filter;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public bool Contains(object value)
        {
            return IndexOf(_views, value) >= 0;
        }

        public IEnumerator<object> GetEnumerator()
        {
            return _views.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void Refresh()
        {
            while (true)
            {
                var wanted = _source.Where(_filter).Select(i => i.View).ToList();

                var removedAt = _views.FindIndex(v => IndexOf(wanted, v) < 0);
                if (removedAt >= 0)
                {
                    var removed = _views[removedAt];
                    _views.RemoveAt(removedAt);
                    Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, removedAt));
                    continue;
                }

                // What is left is in the wanted order, so the first missing view goes at its
                // wanted index.
                var addedAt = wanted.FindIndex(v => IndexOf(_views, v) < 0);
                if (addedAt >= 0)
                {
                    _views.Insert(addedAt, wanted[addedAt]);
                    Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, wanted[addedAt], addedAt));
                    continue;
                }

                return;
            }
        }

        private void Raise(NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private static int IndexOf(List<object> views, object view)
        {
            return views.FindIndex(v => ReferenceEquals(v, view));
        }
    }

    internal class RegionBehaviorCollection : IRegionBehaviorCollection
    {
        private readonly IRegion _region;
        private readonly Dictionary<string, IRegionBehavior> _behaviors = new Dictionary<string, IRegionBehavior>();

        public RegionBehaviorCollection(IRegion region)
        {
            _region = region;
        }

        public IRegionBehavior this[string key]
        {
            get { return _behaviors[key]; }
        }

        public void Add(string key, IRegionBehavior regionBehavior)
        {
            _behaviors.Add(key, regionBehavior);
            regionBehavior.Region = _region;
            regionBehavior.Attach();
        }

        public bool ContainsKey(string key)
        {
            return _behaviors.ContainsKey(key);
        }

        public IEnumerator<KeyValuePair<string, IRegionBehavior>> GetEnumerator()
        {
            return _behaviors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
