// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves: the
// ways of putting views into a manager's regions.
using System;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public static class RegionManagerExtensions
    {
        public static IRegionManager AddToRegion(this IRegionManager regionManager, string regionName, object view)
        {
            regionManager.Regions[regionName].Add(view);
            return regionManager;
        }

        /// <summary>
        /// Every region of that name, now and later, gets a view of <paramref name="viewType"/>
        /// from the service locator.
        /// </summary>
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType)
        {
            ServiceLocator.Current.GetInstance<IRegionViewRegistry>().RegisterViewWithRegion(regionName, viewType);
            return regionManager;
        }

        /// <summary>
        /// Every region of that name, now and later, gets the view that
        /// <paramref name="getContentDelegate"/> returns.
        /// </summary>
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Func<object> getContentDelegate)
        {
            ServiceLocator.Current.GetInstance<IRegionViewRegistry>().RegisterViewWithRegion(regionName, getContentDelegate);
            return regionManager;
        }

        /// <summary>
        /// Navigates the region of that name; with no such region the outcome is a failure.
        /// </summary>
        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            if (regionManager.Regions.ContainsRegionWithName(regionName))
            {
                regionManager.Regions[regionName].RequestNavigate(source, navigationCallback);
            }
            else
            {
                navigationCallback(new NavigationResult(new NavigationContext(null, source), false));
            }
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source, Action<NavigationResult> navigationCallback)
        {
            regionManager.RequestNavigate(regionName, new Uri(source, UriKind.RelativeOrAbsolute), navigationCallback);
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source)
        {
            regionManager.RequestNavigate(regionName, source, result => { });
        }

        /// <summary>
        /// Navigates to the view named <paramref name="source"/> with the parameters of
        /// <paramref name="query"/>.
        /// </summary>
        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source, UriQuery query)
        {
            regionManager.RequestNavigate(regionName, source + query, result => { });
        }
    }
}
