/*
 * Builds the routes tree's groups from the connections held by BaseGroupTreeViewModel, one group
 * per department key, sorted by that key. Their counters are filled by the same FillNodes routine
 * as the region tree.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Reporting tree grouped by the department (route) of each connection.
    /// </summary>
    internal class FsgsRoutesGroupTreeViewModel : BaseGroupTreeViewModel
    {
        public FsgsRoutesGroupTreeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IErrorsHandlerService errorsHandlerService, IFsgsReportingStatisticRepository reportingStatistic,
            IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListViewFactory)
            : base(eventAggregator, regionManager, dalFacade, uowService, errorsHandlerService, reportingStatistic, viewFactory, notProcessedListViewFactory)
        {
        }

        protected override IEnumerable<IGroupTreeViewAdapter> GetAdapters()
        {
            // The key joins registration number and name with a space, so connections merge only
            // when both match. string.Format renders a null number as empty, giving a key with a
            // leading space before the name, and connections without a department share the empty
            // key, which sorts first.
            var groups = _connections
                .GroupBy(c => c.Department != null ? string.Format("{0} {1}", c.Department.RegNumber, c.Department.Name) : string.Empty)
                .OrderBy(g => g.Key)
                .Select(g => (IGroupTreeViewAdapter)new GroupTreeViewAdapter(g.Key, g.ToList(), GetContextMenuCommands()))
                .ToList();
            groups.ForEach(FillGroupNodeCounters);
            return groups;
        }

        protected override void FillGroupNodeCounters(IGroupTreeViewAdapter group)
        {
            FsgsRegionGroupTreeViewModel.FillNodes(_reportingStatistic, group);
        }
    }
}
