// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves:
// what makes a region of a control of each kind, and the adapters for content controls, items
// controls and selectors.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// The adapter of each kind of control; a control gets the adapter of its nearest type.
    /// </summary>
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> _mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            _mappings[controlType] = adapter;
        }

        public IRegionAdapter GetMapping(Type controlType)
        {
            for (var type = controlType; type != null; type = type.BaseType)
            {
                IRegionAdapter adapter;
                if (_mappings.TryGetValue(type, out adapter))
                {
                    return adapter;
                }
            }

            throw new KeyNotFoundException("No region adapter is registered for " + controlType + ".");
        }
    }

    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
        {
            RegionBehaviorFactory = regionBehaviorFactory;
        }

        public IRegionBehaviorFactory RegionBehaviorFactory { get; set; }

        /// <summary>
        /// Makes the region, ties it to <paramref name="regionTarget"/> and gives it the default
        /// behaviors.
        /// </summary>
        public IRegion Initialize(T regionTarget, string regionName)
        {
            var region = CreateRegion();
            region.Name = regionName;
            Adapt(region, regionTarget);
            AttachBehaviors(region, regionTarget);
            return region;
        }

        IRegion IRegionAdapter.Initialize(object regionTarget, string regionName)
        {
            return Initialize((T)regionTarget, regionName);
        }

        protected virtual void AttachBehaviors(IRegion region, T regionTarget)
        {
            foreach (var key in RegionBehaviorFactory)
            {
                if (!region.Behaviors.ContainsKey(key))
                {
                    region.Behaviors.Add(key, RegionBehaviorFactory.CreateFromKey(key));
                }
            }
        }

        protected abstract void Adapt(IRegion region, T regionTarget);

        protected abstract IRegion CreateRegion();
    }

    /// <summary>
    /// The control shows the active view; a view added while none is active becomes active.
    /// </summary>
    public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
    {
        public ContentControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, ContentControl regionTarget)
        {
            regionTarget.Content = region.ActiveViews.FirstOrDefault();
            region.ActiveViews.CollectionChanged += (sender, e) => regionTarget.Content = region.ActiveViews.FirstOrDefault();
            region.Views.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add && !region.ActiveViews.Any())
                {
                    region.Activate(e.NewItems[0]);
                }
            };
        }

        protected override IRegion CreateRegion()
        {
            return new SingleActiveRegion();
        }
    }

    /// <summary>
    /// The control shows every view of the region.
    /// </summary>
    public class ItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
    {
        public ItemsControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, ItemsControl regionTarget)
        {
            regionTarget.ItemsSource = region.Views;
        }

        protected override IRegion CreateRegion()
        {
            return new AllActiveRegion();
        }
    }

    /// <summary>
    /// The control lists every view; the selected one is the active one, either way round.
    /// </summary>
    public class SelectorRegionAdapter : RegionAdapterBase<Selector>
    {
        public SelectorRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, Selector regionTarget)
        {
            regionTarget.ItemsSource = region.Views;
            regionTarget.SelectionChanged += (sender, e) =>
            {
                // Selection changes of selectors inside the views bubble up to here too.
                if (!ReferenceEquals(e.OriginalSource, regionTarget))
                {
                    return;
                }

                foreach (var view in e.RemovedItems.Cast<object>().Where(region.ActiveViews.Contains).ToArray())
                {
                    region.Deactivate(view);
                }

                foreach (var view in e.AddedItems.Cast<object>().Where(v => region.Views.Contains(v) && !region.ActiveViews.Contains(v)).ToArray())
                {
                    region.Activate(view);
                }
            };
            region.ActiveViews.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    regionTarget.SelectedItem = e.NewItems[0];
                }
            };
        }

        protected override IRegion CreateRegion()
        {
            return new SingleActiveRegion();
        }
    }
}
