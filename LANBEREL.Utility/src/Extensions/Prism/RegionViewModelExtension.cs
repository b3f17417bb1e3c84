using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Utility.Extensions.Prism
{
    /// <summary>
    /// Reads view models back from the views a region holds.
    /// </summary>
    public static class RegionViewModelExtension
    {
        /// <summary>
        /// The view model of type <typeparamref name="TViewModel"/> of the first view in the region
        /// whose DataContext is one; null when there is none.
        /// </summary>
        public static TViewModel GetViewModel<TViewModel>(this IRegionManager regionManager, string regionName)
            where TViewModel : class
        {
            return regionManager.Regions[regionName].Views
                .OfType<FrameworkElement>()
                .Select(view => view.DataContext)
                .OfType<TViewModel>()
                .FirstOrDefault();
        }
    }
}
