// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions.Behaviors), which no registry here
// serves: the behaviors every region gets by default.
using System;
using System.Collections.Specialized;
using System.Linq;

namespace Microsoft.Practices.Prism.Regions.Behaviors
{
    /// <summary>
    /// Fills the region with the views registered for its name, then and whenever one is
    /// registered later.
    /// </summary>
    public class AutoPopulateRegionBehavior : RegionBehavior
    {
        public const string BehaviorKey = "AutoPopulate";

        private readonly IRegionViewRegistry _regionViewRegistry;

        public AutoPopulateRegionBehavior(IRegionViewRegistry regionViewRegistry)
        {
            _regionViewRegistry = regionViewRegistry;
        }

        protected override void OnAttach()
        {
            foreach (var view in _regionViewRegistry.GetContents(Region.Name))
            {
                Region.Add(view);
            }

            // The registry lives as long as the application; it holds this behavior weakly so
            // that a region no one uses any more can go.
            var registry = _regionViewRegistry;
            var behavior = new WeakReference(this);
            EventHandler<ViewRegisteredEventArgs> handler = null;
            handler = (sender, e) =>
            {
                var target = (AutoPopulateRegionBehavior)behavior.Target;
                if (target == null)
                {
                    registry.ContentRegistered -= handler;
                }
                else if (e.RegionName == target.Region.Name)
                {
                    target.Region.Add(e.GetView());
                }
            };
            registry.ContentRegistered += handler;
        }
    }

    /// <summary>
    /// Removes a deactivated view from the region when it, or else its data context, is an
    /// <see cref="IRegionMemberLifetime"/> (or marked with <see cref="RegionMemberLifetimeAttribute"/>) that is not to be kept alive.
    /// </summary>
    public class RegionMemberLifetimeBehavior : RegionBehavior
    {
        public const string BehaviorKey = "RegionMemberLifetime";

        protected override void OnAttach()
        {
            Region.ActiveViews.CollectionChanged += OnActiveViewsChanged;
        }

        private void OnActiveViewsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Remove)
            {
                return;
            }

            foreach (var view in e.OldItems.Cast<object>().ToArray())
            {
                var lifetime = ViewParts.Of(view).OfType<IRegionMemberLifetime>().FirstOrDefault();
                var attribute = ViewParts.Of(view)
                    .Select(p => (RegionMemberLifetimeAttribute)Attribute.GetCustomAttribute(p.GetType(), typeof(RegionMemberLifetimeAttribute)))
                    .FirstOrDefault(a => a != null);
                var keepAlive = lifetime != null ? lifetime.KeepAlive : attribute == null || attribute.KeepAlive;
                if (!keepAlive && Region.Views.Contains(view))
                {
                    Region.Remove(view);
                }
            }
        }
    }
}
