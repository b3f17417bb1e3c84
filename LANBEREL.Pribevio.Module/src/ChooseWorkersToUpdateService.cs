/*
 * Runs a worker-choice dialog on the UI thread and hands the result back to a waiting caller
 * thread. The dispatcher callback creates a dialog host, publishes it as a modal dialog, navigates
 * the host's region to the choose-workers view and initializes that view's model with two
 * callbacks. Both callbacks signal one AutoResetEvent, but only the select callback replaces the
 * result. The caller blocks on the event and gets either the chosen workers or the initial empty
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module
{
    /// <summary>
    /// Asks the user, in a modal dialog, which workers to update. Called from a background thread,
    /// it blocks until the dialog is closed; a cancelled dialog returns no workers.
    /// </summary>
    internal class ChooseWorkersToUpdateService : IChooseWorkersToUpdateService
    {
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;

        public ChooseWorkersToUpdateService(IRegionManager regionManager, IEventAggregator eventAggregator, IHostContentFactory hostFactory)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
        }

        public IEnumerable<IShortWorkerInfo> ShowWorkersToUpdate(IEnumerable<IShortWorkerInfo> workers)
        {
            IEnumerable<IShortWorkerInfo> selected = Enumerable.Empty<IShortWorkerInfo>();
            // Starts unsignalled, so WaitOne below blocks until one of the dialog callbacks calls
            // Set.
            var waiter = new AutoResetEvent(false);
            UIThreadDispatcher.Instance.Invoke(() =>
            {
                var host = _hostFactory.CreateHost();
                _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                _regionManager.RequestNavigate(host.RegionName, ViewNames.PribevioChooseWorkersView);
                // Single throws unless the region holds exactly one active view, so navigation
                // must already have activated the view at this point.
                _regionManager.Regions[host.RegionName].ActiveViews.Single().As<IView<IPribevioChooseWorkersViewModel>>().ViewModel
                    .Init(workers, chosen =>
                    {
                        selected = chosen;
                        waiter.Set();
                    }, () => waiter.Set());
            }, System.Windows.Threading.DispatcherPriority.Normal);
            waiter.WaitOne();
            return selected;
        }
    }
}
