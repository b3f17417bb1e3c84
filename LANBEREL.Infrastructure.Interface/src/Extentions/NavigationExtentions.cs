/*
 * Filters a Prism region's views by exact runtime type, so views of derived types are not
 * returned; the generic overload casts the matches to T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Infrastructure.Interface.Extentions
{
    public static class NavigationExtentions
    {
        public static IEnumerable<T> GetViews<T>(this IRegion region)
        {
            var viewType = typeof(T);

            return region.GetViews(viewType).Cast<T>();
        }

        public static IEnumerable<object> GetViews(this IRegion region, Type viewType)
        {
            return region.Views.Where(e => e.GetType() == viewType);
        }
    }
}
