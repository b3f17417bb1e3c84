// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves:
// the attribute that tells on a view class whether a deactivated view stays in its region.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Marks a view class (or its view model class) as kept alive or not after deactivation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class RegionMemberLifetimeAttribute : Attribute
    {
        public RegionMemberLifetimeAttribute()
        {
            KeepAlive = true;
        }

        public bool KeepAlive { get; set; }
    }
}
