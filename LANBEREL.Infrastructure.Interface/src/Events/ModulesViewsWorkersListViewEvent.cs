using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.ControlViews;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Collects the views that modules working with workers show beside the workers list: each
    /// subscriber adds its view to the argument.
    /// </summary>
    public class ModulesViewsWorkersListViewEvent : CompositePresentationEvent<ModulesViewsWorkersListViewEventArg>
    {
    }

    public class ModulesViewsWorkersListViewEventArg
    {
        private readonly List<INavigationWorkersListView> _modulesViews = new List<INavigationWorkersListView>();

        public IEnumerable<INavigationWorkersListView> ModulesViews
        {
            get { return _modulesViews; }
        }

        public void AddModulesViews(INavigationWorkersListView view)
        {
            _modulesViews.Add(view);
        }
    }

    /// <summary>
    /// Asks the workers list to reload the company's workers (for example after an import).
    /// </summary>
    public class IsUpdateWorkersEvent : CompositePresentationEvent<object>
    {
    }
}
