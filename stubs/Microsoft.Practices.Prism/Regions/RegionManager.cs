// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves: the
// region manager, and the attached properties that make a control a region (RegionName) and give
// a part of the windows its manager (RegionManager).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public class RegionManager : IRegionManager
    {
        /// <summary>
        /// Makes the control a region of that name, registered with the nearest manager up the
        /// tree as soon as there is one.
        /// </summary>
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(OnRegionManagerChanged));

        private static readonly DependencyProperty CreatedRegionProperty = DependencyProperty.RegisterAttached(
            "CreatedRegion", typeof(IRegion), typeof(RegionManager), new PropertyMetadata(null));

        // Controls named as regions and not yet registered with a manager.
        private static readonly List<WeakReference> PendingTargets = new List<WeakReference>();

        private readonly RegionCollection _regions;

        public RegionManager()
        {
            _regions = new RegionCollection(this);
        }

        public IRegionCollection Regions
        {
            get { return _regions; }
        }

        public IRegionManager CreateRegionManager()
        {
            return new RegionManager();
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        /// <summary>
        /// Registers the regions of this thread's controls that can now find a manager up the
        /// tree. Each is tried until it is registered; a registration that fails is thrown once.
        /// </summary>
        public static void UpdateRegions()
        {
            var ready = new List<DependencyObject>();
            lock (PendingTargets)
            {
                foreach (var reference in PendingTargets.ToArray())
                {
                    var target = reference.Target as DependencyObject;
                    if (target == null)
                    {
                        PendingTargets.Remove(reference);
                    }
                    else if (target.CheckAccess() && FindRegionManager(target) != null)
                    {
                        PendingTargets.Remove(reference);
                        ready.Add(target);
                    }
                }
            }

            foreach (var target in ready)
            {
                Register(target);
            }
        }

        /// <summary>
        /// This stub registers a region once, with the first manager found. Prism 4 keeps watching
        /// the region's control and, when its nearest manager changes, moves the region from the
        /// old manager to the new one.
        /// </summary>
        private static void Register(DependencyObject target)
        {
            var element = target as FrameworkElement;
            if (element != null)
            {
                element.Loaded -= OnTargetLoaded;
            }

            var region = (IRegion)target.GetValue(CreatedRegionProperty);
            if (region == null)
            {
                var mappings = ServiceLocator.Current.GetInstance<RegionAdapterMappings>();
                region = mappings.GetMapping(target.GetType()).Initialize(target, GetRegionName(target));
                target.SetValue(CreatedRegionProperty, region);
            }

            FindRegionManager(target).Regions.Add(region);
        }

        private static IRegionManager FindRegionManager(DependencyObject target)
        {
            for (var current = target; current != null; current = Parent(current))
            {
                var manager = GetRegionManager(current);
                if (manager != null)
                {
                    return manager;
                }
            }

            return null;
        }

        private static DependencyObject Parent(DependencyObject element)
        {
            var parent = LogicalTreeHelper.GetParent(element);
            if (parent == null && (element is Visual || element is Visual3D))
            {
                parent = VisualTreeHelper.GetParent(element);
            }

            return parent;
        }

        private static void OnRegionNameChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            lock (PendingTargets)
            {
                PendingTargets.Add(new WeakReference(target));
            }

            // A control not yet in the tree is tried again once it is loaded.
            var element = target as FrameworkElement;
            if (element != null)
            {
                element.Loaded += OnTargetLoaded;
            }

            UpdateRegions();
        }

        private static void OnTargetLoaded(object sender, RoutedEventArgs e)
        {
            UpdateRegions();
        }

        private static void OnRegionManagerChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                UpdateRegions();
            }
        }
    }

    internal class RegionCollection : IRegionCollection
    {
        private readonly IRegionManager _regionManager;
        private readonly List<IRegion> _regions = new List<IRegion>();

        public RegionCollection(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public IRegion this[string regionName]
        {
            get
            {
                RegionManager.UpdateRegions();
                var region = Find(regionName);
                if (region == null)
                {
                    throw new KeyNotFoundException("The region manager has no region named '" + regionName + "'.");
                }

                return region;
            }
        }

        public void Add(IRegion region)
        {
            lock (_regions)
            {
                // This stub adds a region whose name is null; Prism 4 throws
                // InvalidOperationException when the region has no name.
                if (Find(region.Name) != null)
                {
                    throw new ArgumentException("A region named '" + region.Name + "' is already registered.", "region");
                }

                _regions.Add(region);
            }

            region.RegionManager = _regionManager;
        }

        public bool Remove(string regionName)
        {
            IRegion region;
            lock (_regions)
            {
                region = Find(regionName);
                if (region == null)
                {
                    return false;
                }

                _regions.Remove(region);
            }

            region.RegionManager = null;
            return true;
        }

        public bool ContainsRegionWithName(string regionName)
        {
            RegionManager.UpdateRegions();
            return Find(regionName) != null;
        }

        public IEnumerator<IRegion> GetEnumerator()
        {
            lock (_regions)
            {
                return _regions.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private IRegion Find(string regionName)
        {
            lock (_regions)
            {
                return _regions.FirstOrDefault(r => r.Name == regionName);
            }
        }
    }
}
