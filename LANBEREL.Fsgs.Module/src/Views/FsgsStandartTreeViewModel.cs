/*
 * Supplies the counters and commands of one company's FSGS navigation tree, computing every count
 * on demand from the reporting-statistic repository summed over the base class's _connections.
 * NodeCounters maps each node to one or more counter types, and NodeCount adds them per connection
 * and then over all connections. The report, letter and attention totals are sums of those node
 * counts. RecalcCounters stores the attention total and asks the base to raise notifications, and
 * AdditionalRaiseCounters names every computed property so bindings re-read them. SetupCommands
 * builds the node commands and the archive-guarded context menu, all reading _connections only
 * when they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Reporting tree of a company with its nodes over all the company's connections; the node
    /// counts come from the module's counters.
    /// </summary>
    internal class FsgsStandartTreeViewModel : BaseFsgsTreeViewModel, IFsgsStandartTreeViewModel
    {
        /// <summary>
        /// Built in SetupCommands and null until then; holds the mark-as-viewed entries, each
        /// disabled while the company is archived.
        /// </summary>
        private ICommandCollection _contextMenuCommands;

        public FsgsStandartTreeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IErrorsHandlerService errorsHandlerService, IFsgsReportingStatisticRepository reportingStatistic,
            IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListViewFactory)
            : base(eventAggregator, regionManager, dalFacade, uowService, errorsHandlerService, reportingStatistic, viewFactory, notProcessedListViewFactory)
        {
        }

        /// <summary>
        /// No backing fields: each getter queries the repository anew, so a bound value changes
        /// only when a notification makes the binding read it again.
        /// </summary>
        public long AcceptedCount { get { return Count(NavigationTreeNodes.AcceptedNode); } }
        public long RejectedCount { get { return Count(NavigationTreeNodes.RejectedNode); } }
        public long ProcessingCount { get { return Count(NavigationTreeNodes.ProcessingNode); } }
        public long OutgoingCount { get { return Count(NavigationTreeNodes.OutInfoRequestNode); } }
        public long IncomingCount { get { return Count(NavigationTreeNodes.InInfoRequestNode); } }
        public long DirtyCount { get { return Count(NavigationTreeNodes.DirtyNode); } }
        public long ErrorCount { get { return Count(NavigationTreeNodes.ErrorNode); } }
        public long NotProcessedCount { get { return Count(NavigationTreeNodes.NotProcessedNode); } }
        /// <summary>
        /// Sum of three node counts; with Accepted 2, Rejected 1 and Processing 4 it returns 7.
        /// </summary>
        public long ReportsCount { get { return AcceptedCount + RejectedCount + ProcessingCount; } }
        /// <summary>
        /// Incoming already covers two counter types, so with Outgoing 1, InComingLetters 2 and
        /// InComingMalings 3 this gives 6.
        /// </summary>
        public long LettersCount { get { return OutgoingCount + IncomingCount; } }

        public ICommandCollection ContextMenuCommands
        {
            get { return _contextMenuCommands; }
        }

        /// <summary>
        /// True only with two or more connections; a null or single-connection list gives false.
        /// </summary>
        protected override bool NeedExtendedInfo
        {
            get { return _connections != null && _connections.Count > 1; }
        }

        protected override void SetupViewModel()
        {
            // Fills the attention total at setup time from the connections known at that moment.
            RecalcCounters();
        }

        protected override void AdditionalRaiseCounters()
        {
            // The derived totals ReportsCount and LettersCount are raised as well, since nothing
            // else announces a change in them.
            RaisePropertyChanged(() => AcceptedCount);
            RaisePropertyChanged(() => RejectedCount);
            RaisePropertyChanged(() => ProcessingCount);
            RaisePropertyChanged(() => OutgoingCount);
            RaisePropertyChanged(() => IncomingCount);
            RaisePropertyChanged(() => DirtyCount);
            RaisePropertyChanged(() => ErrorCount);
            RaisePropertyChanged(() => NotProcessedCount);
            RaisePropertyChanged(() => ReportsCount);
            RaisePropertyChanged(() => LettersCount);
        }

        protected override void SetupCommands()
        {
            // Each lambda reads _connections when executed, not when built, so the commands follow
            // a later change of the connections list.
            _nodesCommands = new CommandCollection<NavigationTreeNodes>();
            _nodesCommands[NavigationTreeNodes.AcceptedNode] = new DelegateCommand(() => HandleAcceptedCommand(_connections));
            _nodesCommands[NavigationTreeNodes.RejectedNode] = new DelegateCommand(() => HandleRejectedCommand(_connections));
            _nodesCommands[NavigationTreeNodes.ProcessingNode] = new DelegateCommand(() => HandleProcessingCommand(_connections));
            _nodesCommands[NavigationTreeNodes.InInfoRequestNode] = new DelegateCommand(() => HandleInInfoCommand(_connections));
            _nodesCommands[NavigationTreeNodes.OutInfoRequestNode] = new DelegateCommand(() => HandleOutInfoCommand(_connections));
            _nodesCommands[NavigationTreeNodes.ErrorNode] = new DelegateCommand(() => HandleErrorsCommand(_connections));
            _nodesCommands[NavigationTreeNodes.NotProcessedNode] = new DelegateCommand(() => HandleNotProcessedCommand(_connections));
            _nodesCommands[NavigationTreeNodes.DirtyNode] = new DelegateCommand(() => HandleDirtyCommand(_connections));
            // These three nodes get commands, but NodeCounters gives them no counter types, so
            // NodeCount returns 0 for them.
            _nodesCommands[NavigationTreeNodes.ExchangeNodes] = new DelegateCommand(() => HandleExchangesCommand(_connections));
            _nodesCommands[NavigationTreeNodes.LetterNodes] = new DelegateCommand(() => HandleAllLettersCommand(_connections));
            _nodesCommands[NavigationTreeNodes.AllNodes] = new DelegateCommand(() => HandleAllCommand(_connections));

            // Goes into the base's shared command collection rather than the menu and, unlike the
            // menu entries, carries no archive condition.
            _commands["SetViewedAll"] = new DelegateCommand(() => SetViewed(NavigationTreeNodes.AllNodes, _connections));

            var menu = new CommandCollection();
            // The second lambda is the can-execute check: marking as viewed is offered only for a
            // company that is not archived.
            menu["SetViewedAccepted"] = new DelegateCommand(() => SetViewed(NavigationTreeNodes.AcceptedNode, _connections), () => !_company.IsArchive);
            menu["SetViewedRejected"] = new DelegateCommand(() => SetViewed(NavigationTreeNodes.RejectedNode, _connections), () => !_company.IsArchive);
            menu["SetViewedProcessing"] = new DelegateCommand(() => SetViewed(NavigationTreeNodes.ProcessingNode, _connections), () => !_company.IsArchive);
            menu["SetViewedInLetters"] = new DelegateCommand(() => SetViewed(NavigationTreeNodes.InInfoRequestNode, _connections), () => !_company.IsArchive);
            menu["SetViewedOutLetters"] = new DelegateCommand(() => SetViewed(NavigationTreeNodes.OutInfoRequestNode, _connections), () => !_company.IsArchive);
            _contextMenuCommands = menu;
        }

        protected override void AppendNavigationPath(StringBuilder path, NavigationTreeNodes node)
        {
            AppendNodePath(path, node);
        }

        protected override void RecalcCounters()
        {
            // Each term re-queries the repository, one pass per node per connection; with reports
            // 7, letters 6, dirty 1, errors 0 and not processed 2 the total is 16.
            _attentionDocumentsCount = ReportsCount + LettersCount + DirtyCount + ErrorCount + NotProcessedCount;
            RaiseCounters();
        }

        private long Count(NavigationTreeNodes node)
        {
            // A null connection list counts as zero instead of failing inside Sum.
            return _connections == null ? 0 : NodeCount(_reportingStatistic, _connections, node);
        }

        /// <summary>
        /// The count a tree node shows for the connections: the sum of the node's counters.
        /// </summary>
        internal static long NodeCount(IFsgsReportingStatisticRepository statistic, IEnumerable<IConnection> connections, NavigationTreeNodes node)
        {
            // Outer sum over connections, inner sum over the node's counter types. For
            // InInfoRequestNode with two connections holding InComingLetters 3 and InComingMalings
            // 1, then 2 and 0, the result is 6; an empty connection list gives 0.
            return connections.Sum(c => NodeCounters(node).Sum(counter => statistic.GetCounter(c, counter)));
        }

        private static IEnumerable<CounterType> NodeCounters(NavigationTreeNodes node)
        {
            switch (node)
            {
                case NavigationTreeNodes.AcceptedNode:
                    return new[] { CounterType.Accepted };
                case NavigationTreeNodes.RejectedNode:
                    return new[] { CounterType.Rejected };
                case NavigationTreeNodes.ProcessingNode:
                    return new[] { CounterType.Processing };
                case NavigationTreeNodes.OutInfoRequestNode:
                    return new[] { CounterType.OutInfoRequest };
                case NavigationTreeNodes.InInfoRequestNode:
                    // The only node backed by two counters; both incoming counter types are added
                    // together.
                    return new[] { CounterType.InComingLetters, CounterType.InComingMalings };
                case NavigationTreeNodes.DirtyNode:
                    return new[] { CounterType.Dirty };
                case NavigationTreeNodes.ErrorNode:
                    return new[] { CounterType.Error };
                case NavigationTreeNodes.NotProcessedNode:
                    return new[] { CounterType.NotProcessed };
                default:
                    // Unlisted nodes get an empty list, so NodeCount yields 0 for them rather than
                    // throwing.
                    return new CounterType[0];
            }
        }
    }
}
