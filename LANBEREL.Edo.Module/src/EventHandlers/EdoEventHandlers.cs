/*
 * The EDO module's Prism event handlers, each a small class whose Handle reacts to one event
 * argument. Some build views through factory delegates and create them on the UI thread where a
 * dispatcher is injected. Others append activities, messages, views or counters to the argument,
 * so the caller reads the results from the argument after publishing. The statistics handlers read
 * from the shared reporting-statistic repository, which HandleMainPageChangedEventHandler
 * reinitializes before asking the trees to recalculate their counters. Database reads run inside a
 * read-only unit-of-work scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using ModuleType = LANBEREL.Repository.Enums.ModuleType;

namespace LANBEREL.Edo.Module.EventHandlers
{
    /// <summary>
    /// Shows the dialog of choosing a contracting party of the request's sender connection and
    /// hands the chosen one to the caller.
    /// </summary>
    internal class ChooseAgentHandler : IPracticesEventHandler<OpenChooseAgentHandler>
    {
        private readonly Func<ChooseAgentDialogView> _getViewFunc;
        private readonly IEventAggregator _eventAggregator;

        public ChooseAgentHandler(Func<ChooseAgentDialogView> getViewFunc, IEventAggregator eventAggregator)
        {
            _getViewFunc = getViewFunc;
            _eventAggregator = eventAggregator;
        }

        public void Handle(OpenChooseAgentHandler parameter)
        {
            // The view is resolved before the connection is published, so the dialog's model
            // already exists when the event is raised.
            var view = _getViewFunc();
            var viewModel = view.ViewModel;
            // The dialog's model, made with its view, lists the counterparties routed to this connection.
            if (parameter.Connection != null)
                _eventAggregator.GetEvent<SenderConnectionSelectedEvent>().Publish(parameter.Connection);
            // Raises the dialog with a choose button and a cancel button whose command does
            // nothing.
            parameter.DialogRequest.Raise(view,
                new CommandInfo("Выбрать", new DelegateCommand(() =>
                {
                    var adapter = viewModel.SelectedContractingPartyAdapter;
                    // Nothing is passed on when no counterparty is selected or the caller supplied
                    // no ChooseAction.
                    if (adapter != null && parameter.ChooseAction != null)
                        parameter.ChooseAction(adapter.AdaptedItem);
                })),
                new CommandInfo("Отмена", new DelegateCommand(() => { })));
        }
    }

    /// <summary>
    /// Adds the EDO settings view of the company being edited.
    /// </summary>
    internal class EdoCompanyForEditLoadedHandler : IPracticesEventHandler<CompanyForEditLoadedEvent>
    {
        private readonly Func<EdoCompanyEditView> _getViewFunc;
        private readonly IDispatcherService _dispatcherService;

        public EdoCompanyForEditLoadedHandler(Func<EdoCompanyEditView> getViewFunc, IDispatcherService dispatcherService)
        {
            _getViewFunc = getViewFunc;
            _dispatcherService = dispatcherService;
        }

        public void Handle(CompanyForEditLoadedEvent parameter)
        {
            // Creating the view and calling Setup both go through the dispatcher onto the UI
            // thread, where WPF objects must be created and used.
            _dispatcherService.ExecuteInUIThread(() => _getViewFunc().ViewModel.Setup(parameter));
        }
    }

    /// <summary>
    /// Rebuilds the EDO reporting statistics when the reporting list of the module is to be updated.
    /// </summary>
    internal class HandleMainPageChangedEventHandler : IPracticesEventHandler<ModuleType>
    {
        private readonly IEdoReportingStatisticRepository _reportingStatistic;
        private readonly IEventAggregator _eventAggregator;

        public HandleMainPageChangedEventHandler(IEdoReportingStatisticRepository reportingStatistic, IEventAggregator eventAggregator)
        {
            _reportingStatistic = reportingStatistic;
            _eventAggregator = eventAggregator;
        }

        public void Handle(ModuleType parameter)
        {
            // Page changes of other modules are ignored, so the statistics are rebuilt only for
            // the EDO module.
            if (parameter != ModuleType.Edo)
                return;
            // Init runs before the recalculation event is published, so listeners read counters
            // from the rebuilt statistics.
            _reportingStatistic.Init();
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
        }
    }

    /// <summary>
    /// Adds the activity removing the EDO data of a company.
    /// </summary>
    internal sealed class RemoveCompanyEventHandler : IPracticesEventHandler<ICollection<IForCompanyActivity>>
    {
        private readonly IEdoActivitiesSet _activitiesSet;

        public RemoveCompanyEventHandler(IEdoActivitiesSet activitiesSet)
        {
            _activitiesSet = activitiesSet;
        }

        public void Handle(ICollection<IForCompanyActivity> parameter)
        {
            // The result is appended to the caller's collection rather than returned, so that
            // collection must be writable.
            parameter.Add(_activitiesSet.GetRemoveCompanyDataActivity());
        }
    }

    /// <summary>
    /// Collects the EDO messages with errors, or those waiting for processing.
    /// </summary>
    internal class GetErrorMessagesHandler : IPracticesEventHandler<GetMessagesEventArg>
    {
        private readonly IEdoUoWService _uowService;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoActivitiesSet _activitiesSet;

        public GetErrorMessagesHandler(IEdoUoWService uowService, IEdoDalFacade dalFacade, IEdoActivitiesSet activitiesSet)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _activitiesSet = activitiesSet;
        }

        public void Handle(GetMessagesEventArg arg)
        {
            // A null module means the request is not limited to one module, so it is handled; any
            // other module that is set is skipped.
            if (arg.Module.HasValue && arg.Module != ModuleType.Edo)
                return;
            // Only error and not-processed requests are answered; other states leave the message
            // list unchanged.
            if (arg.ShowStateMessages != ShowStateMessagesEnum.ShowError && arg.ShowStateMessages != ShowStateMessagesEnum.ShowNotProcessed)
                return;

            // The scope covers both queries and the loop's reads of each message's connection and
            // company.
            using (_uowService.GetReadonlyScope())
            {
                // Only available connections are used, and the company filter is added only when a
                // company is given.
                var connectionParam = new EdoConnectionQueryParam { IsAvailable = true };
                if (arg.Company != null)
                    connectionParam.CompanyIdentifiers = new[] { arg.Company.Identifier };
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(connectionParam).ToList();
                // Identifiers are compared as strings, so requested identifiers must match the
                // form of the connection identifier's ToString. A null list keeps every
                // connection, and an empty list keeps none.
                if (arg.ConnectionsIdentifiers != null)
                    connections = connections.Where(c => arg.ConnectionsIdentifiers.Contains(c.Identifier.ToString())).ToList();

                // Exactly one of the two flags is true and the other is null. For example,
                // ShowError gives GetError true and ToProcess null, and ShowNotProcessed gives the
                // reverse. Messages are limited to the connections kept above.
                var messages = _dalFacade.Repositories.MessageRepository
                    .Query(new EdoMessageQueryParam
                    {
                        GetError = arg.ShowStateMessages == ShowStateMessagesEnum.ShowError ? true : (bool?)null,
                        ToProcess = arg.ShowStateMessages == ShowStateMessagesEnum.ShowNotProcessed ? true : (bool?)null,
                        RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList()
                    })
                    .ToList();
                foreach (var message in messages)
                {
                    // Each message becomes an EDO message info for its connection's company. It
                    // carries a reprocess activity built for that single message and keeps the
                    // message itself.
                    IMessageInfo info = new MessageInfo(message.Subject, message.CreateDate, message.BodyText, ModuleType.Edo, message.Connection.Company);
                    info.ReprocessActivity = _activitiesSet.GetMailReprocessActivity(message.Connection, new[] { message });
                    info.SetOriginalMessage(message);
                    arg.Messages.Add(info);
                }
            }
        }
    }

    /// <summary>
    /// Adds the view of the EDO routes found for an imported company.
    /// </summary>
    internal class CompanyParamsImportEventHandler : IPracticesEventHandler<CompanyParamsImportEventArg>
    {
        private readonly Func<EdoCompanyImportParamsView> _getViewFunc;
        private readonly IDispatcherService _dispatcherService;

        public CompanyParamsImportEventHandler(Func<EdoCompanyImportParamsView> getViewFunc, IDispatcherService dispatcherService)
        {
            _getViewFunc = getViewFunc;
            _dispatcherService = dispatcherService;
        }

        public void Handle(CompanyParamsImportEventArg parameter)
        {
            // The view is created on the UI thread and handed to the argument's AddParamsView.
            _dispatcherService.ExecuteInUIThread(() => parameter.AddParamsView(_getViewFunc()));
        }
    }

    /// <summary>
    /// Opens the EDO page when the EDO node of the tree is selected.
    /// </summary>
    internal class TreeSelectedEventHandler : IPracticesEventHandler<ModuleType>
    {
        private readonly IEventAggregator _eventAggregator;

        public TreeSelectedEventHandler(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Handle(ModuleType parameter)
        {
            // Only the EDO node triggers navigation to the EDO header part.
            if (parameter == ModuleType.Edo)
                _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.EdoPart, false));
        }
    }

    /// <summary>
    /// Adds the notice asking to fill the responsible persons of the EDO companies.
    /// </summary>
    internal class RequestNoticesViewsEventHandler : IPracticesEventHandler<RequestNoticesViewsEventArg>
    {
        private readonly Func<EdoResponsibleNotifyView> _getViewFunc;

        public RequestNoticesViewsEventHandler(Func<EdoResponsibleNotifyView> getViewFunc)
        {
            _getViewFunc = getViewFunc;
        }

        public void Handle(RequestNoticesViewsEventArg parameter)
        {
            // A new view from the factory delegate is added on each request; unlike the other view
            // handlers, this one does not switch to the UI thread.
            parameter.AddView(_getViewFunc());
        }
    }

    /// <summary>
    /// Fills the argument with incoming-transaction information. The work is done in
    /// ThreadSafetyHandle, the override hook of the ThreadSafetyEventHandler base.
    /// </summary>
    internal class GetReportingInfoEventHandler : ThreadSafetyEventHandler<GetReportingInfoEventArg>
    {
        private readonly IEdoReportingStatisticRepository _reportingStatistic;

        public GetReportingInfoEventHandler(IEdoReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        protected override void ThreadSafetyHandle(GetReportingInfoEventArg parameter)
        {
            // With a null target list the repository is asked once with a null company, while an
            // empty list adds nothing.
            if (parameter.TargetCompanies != null)
            {
                foreach (var company in parameter.TargetCompanies)
                    parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos(company));
            }
            else
            {
                parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos(null));
            }
        }
    }

    /// <summary>
    /// Passes the reporting counters to the argument, once per target company or once with a null
    /// company when no targets are given.
    /// </summary>
    internal class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
    {
        private readonly IEdoReportingStatisticRepository _reportingStatistic;

        public GetReportingCountEventHandler(IEdoReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        protected override void ThreadSafetyHandle(GetReportingCountEventArg parameter)
        {
            // An empty target list adds no counters at all, which is not the same as the null
            // case.
            if (parameter.TargetCompanies != null)
            {
                foreach (ICompany c in parameter.TargetCompanies)
                    FillInfoForCompany(c, parameter);
            }
            else
            {
                FillInfoForCompany(null, parameter);
            }
        }

        /// <summary>
        /// Reads six counters for one company and passes them to the argument. The two not-viewed
        /// counters are merged into one value, and the total adds that value to the other four. For
        /// example, incoming 2 and outgoing 3 give not-viewed 5; with error 1, dirty 0, processing
        /// 4 and not-processed 2 the total is 12.
        /// </summary>
        private void FillInfoForCompany(ICompany company, GetReportingCountEventArg parameter)
        {
            long incoming = _reportingStatistic.GetCounter(company, CounterType.IncomingNotViewed);
            long outgoing = _reportingStatistic.GetCounter(company, CounterType.OutgoingNotViewed);
            long processing = _reportingStatistic.GetCounter(company, CounterType.Processing);
            long dirty = _reportingStatistic.GetCounter(company, CounterType.Dirty);
            long error = _reportingStatistic.GetCounter(company, CounterType.Error);
            long notProcessed = _reportingStatistic.GetCounter(company, CounterType.NotProcessed);

            parameter.AddProcessing(processing);
            parameter.AddDirty(dirty);
            parameter.AddError(error);
            parameter.AddNotProcessed(notProcessed);
            long notViewed = incoming + outgoing;
            parameter.AddNotViewed(notViewed);
            parameter.AddTotal(notViewed + error + dirty + processing + notProcessed);
        }
    }
}
