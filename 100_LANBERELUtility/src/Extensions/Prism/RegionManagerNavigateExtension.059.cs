using System;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Utility.Extensions.Prism
{
    /// <summary>
    /// Navigates the region to a view registered by its type (see RegionManagerExtension.RegisterView)
    /// and hands the navigation result to the callback.
    /// </summary>
    public static class RegionManagerNavigateExtension
    {
        public static void NavigateView<TView>(this IRegionManager regionManager, string regionName, Action<NavigationResult> navigationCallback)
        {
            regionManager.RequestNavigate(regionName, typeof(TView).FullName, navigationCallback);
        }
    }
}
