using System;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace LANBEREL.Utility.Extensions.Prism
{
    /// <summary>
    /// Views in regions: a view type is registered for navigation under its full type name, the
    /// name <see cref="NavigateView{TView}"/> navigates to.
    /// </summary>
    public static class RegionManagerExtension
    {
        /// <summary>
        /// Registers <typeparamref name="TView"/> as a navigation target named by its full type name.
        /// </summary>
        public static IUnityContainer RegisterView<TView>(this IUnityContainer container)
        {
            return container.RegisterType<object, TView>(typeof(TView).FullName);
        }

        /// <summary>
        /// Navigates the region to a view of type <typeparamref name="TView"/> (see <see cref="RegisterView{TView}"/>).
        /// </summary>
        public static void NavigateView<TView>(this IRegionManager regionManager, string regionName)
        {
            regionManager.RequestNavigate(regionName, typeof(TView).FullName);
        }

        /// <summary>
        /// Navigates the region to a view of type <typeparamref name="TView"/> and hands the
        /// navigation result to <paramref name="navigationCallback"/>.
        /// </summary>
        public static void NavigateView<TView>(this IRegionManager regionManager, string regionName, Action<NavigationResult> navigationCallback)
        {
            regionManager.RequestNavigate(regionName, typeof(TView).FullName, navigationCallback);
        }

        /// <summary>
        /// Shows an existing view in the region: adds it when the region does not hold it yet, then activates it.
        /// </summary>
        public static void NavigateExistView(this IRegionManager regionManager, string regionName, object view)
        {
            var region = regionManager.Regions[regionName];
            if (!region.Views.Contains(view))
                region.Add(view);
            region.Activate(view);
        }

        /// <summary>
        /// Removes every view from the region.
        /// </summary>
        public static void ClearRegion(this IRegionManager regionManager, string regionName)
        {
            var region = regionManager.Regions[regionName];
            foreach (var view in region.Views.ToList())
                region.Remove(view);
        }

        /// <summary>
        /// Removes every view from the region when the manager has that region; nothing otherwise.
        /// </summary>
        public static void ClearRegionSafely(this IRegionManager regionManager, string regionName)
        {
            if (regionManager.Regions.ContainsRegionWithName(regionName))
                regionManager.ClearRegion(regionName);
        }

        /// <summary>
        /// Deactivates every active view of the region when the manager has that region.
        /// </summary>
        public static void DeactivateRegion(this IRegionManager regionManager, string regionName)
        {
            if (!regionManager.Regions.ContainsRegionWithName(regionName))
                return;
            var region = regionManager.Regions[regionName];
            foreach (var view in region.ActiveViews.ToList())
                region.Deactivate(view);
        }
    }
}
