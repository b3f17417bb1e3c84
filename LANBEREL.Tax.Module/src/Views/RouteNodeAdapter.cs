using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// A node of the routes-grouped tree: a named group of routes with its own node counters.
    /// </summary>
    public class RouteNodeAdapter : PropertyChangedObject
    {
        private readonly IEnumerable<ITaxRoute> _routes;
        private readonly IDictionary<NavigationTreeNodes, long> _count = new Dictionary<NavigationTreeNodes, long>();
        private bool _isExpanded;
        private bool _isSelected;

        public RouteNodeAdapter(IEnumerable<ITaxRoute> routes, string name)
        {
            _routes = routes;
            Name = name;
        }

        public string Name { get; private set; }

        public IDictionary<NavigationTreeNodes, long> Count
        {
            get { return _count; }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        /// <summary>
        /// The routes of the node; the same instance every time.
        /// </summary>
        public IEnumerable<ITaxRoute> GetAdaptedItem()
        {
            return _routes;
        }
    }
}
