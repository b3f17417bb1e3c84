/*
 * Builds the region tree's groups from the connections held by BaseGroupTreeViewModel and fills
 * each group's node counters. Connections are grouped by a two-character key, the groups are
 * sorted by it, and each group gets the shared context menu commands. The static FillNodes is also
 * used by FsgsRoutesGroupTreeViewModel, so both trees count their nodes the same way.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Reporting tree grouped by region: the region is the first two digits of the
    /// department's registration number.
    /// </summary>
    internal class FsgsRegionGroupTreeViewModel : BaseGroupTreeViewModel
    {
        private readonly ISerializableDictionaryService _dictionariesService;

        public FsgsRegionGroupTreeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IErrorsHandlerService errorsHandlerService, IFsgsReportingStatisticRepository reportingStatistic,
            ISerializableDictionaryService dictionariesService, IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListViewFactory)
            : base(eventAggregator, regionManager, dalFacade, uowService, errorsHandlerService, reportingStatistic, viewFactory, notProcessedListViewFactory)
        {
            _dictionariesService = dictionariesService;
        }

        protected override IEnumerable<IGroupTreeViewAdapter> GetAdapters()
        {
            // A connection without a department, without a registration number, or with one
            // shorter than two characters falls into a group with an empty key, which sorts first;
            // registration numbers 7701 and 7745 share group 77, while 5 joins the empty group.
            var groups = _connections
                .GroupBy(c => c.Department != null && c.Department.RegNumber != null && c.Department.RegNumber.Length >= 2
                    ? c.Department.RegNumber.Substring(0, 2) : string.Empty)
                .OrderBy(g => g.Key)
                .Select(g => (IGroupTreeViewAdapter)new GroupTreeViewAdapter(g.Key, g.ToList(), GetContextMenuCommands()))
                .ToList();
            // ToList yields a concrete List, so ForEach fills the counters on the same adapter
            // instances that are returned.
            groups.ForEach(FillGroupNodeCounters);
            return groups;
        }

        protected override void FillGroupNodeCounters(IGroupTreeViewAdapter group)
        {
            FillNodes(_reportingStatistic, group);
        }

        /// <summary>
        /// Fills every node of the group with the sum of its connections' counters.
        /// </summary>
        internal static void FillNodes(IFsgsReportingStatisticRepository statistic, IGroupTreeViewAdapter group)
        {
            foreach (var node in new[] { NavigationTreeNodes.AcceptedNode, NavigationTreeNodes.RejectedNode, NavigationTreeNodes.ProcessingNode,
                NavigationTreeNodes.InInfoRequestNode, NavigationTreeNodes.OutInfoRequestNode, NavigationTreeNodes.ErrorNode,
                NavigationTreeNodes.DirtyNode, NavigationTreeNodes.NotProcessedNode })
            {
                // Each of the eight listed nodes is overwritten with NodeCount over all
                // connections of the group; nodes outside this list keep whatever value they
                // already had.
                group.Nodes[node] = FsgsStandartTreeViewModel.NodeCount(statistic, group.RelatedConnections, node);
            }
        }
    }
}
