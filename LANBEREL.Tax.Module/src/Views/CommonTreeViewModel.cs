/*
 * View model of a connection tree that shows every route of the connection as one node.
 * InitializeConnection stores the connection and starts the base counter setup. Setup reads the
 * company-wide error and unprocessed counters, and the unviewed-document counter for the
 * connection's routes. DecrementCounter clears a counter route by route. Both overrides read the
 * connection kept in the base class field, so InitializeConnection must first have run with a
 * non-null connection.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using CounterType = LANBEREL.Tax.Repository.Enums.CounterType;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// The flat tree of a connection: all its routes shown as one node.
    /// </summary>
    public sealed class CommonTreeViewModel : BaseTreeViewModel
    {
        public CommonTreeViewModel(ITaxDalFacade dalFacade,
            IEventAggregator eventAggregator,
            IRegionManager regionManager,
            ITaxUoWService uowService,
            IApplicationState appState,
            IIonOnlineInfoService ionInfoService,
            IErrorsHandlerService errorsHandlerService,
            ITaxReportingStatisticRepository reportingStatistic,
            ISerializableDictionaryService dictionariesService,
            ITaxSettingsService settingsService,
            IErrorListViewFactory viewFactory,
            INotProcessedListViewFactory notProcessedListFactory) :
            base(dalFacade, eventAggregator, regionManager, uowService, appState, ionInfoService,
                errorsHandlerService, reportingStatistic, dictionariesService, settingsService, viewFactory, notProcessedListFactory)
        {
        }

        public IConnection Connection => _connection;

        public long ErrorsCount { get; private set; }

        public long NotProcessedCount { get; private set; }

        /// <inheritdoc />
        public override void InitializeConnection(IConnection connection)
        {
            // A null connection is ignored, and any connection set earlier stays in use.
            if (connection == null)
                return;
            _connection = connection;
            SetupCounters();
            RaisePropertyChanged(() => IsRepresentative);
        }

        /// <inheritdoc />
        protected override void DecrementCounter(CounterType counter)
        {
            foreach (var route in _connection.Routes)
            {
                // Each route is queried on its own, and DecrementCounter is then called once for
                // each unit of its value: a route whose counter reads 3 gets three calls, and one
                // reading 0 gets none.
                var counterValue = _reportingStatistic.GetCounter(_connection.Company, new List<ITaxRoute> { route }, counter);
                for (int i = 0; i < counterValue; i++)
                    _reportingStatistic.DecrementCounter(_connection.Company, route, counter);
            }
        }

        /// <inheritdoc />
        protected override void Setup()
        {
            var company = _connection.Company;
            // The error and unprocessed counters are requested for the whole company with no route
            // list, unlike the unviewed counter below.
            ErrorsCount = _reportingStatistic.GetCounter(company, null, CounterType.ErrorMessagesCount);
            NotProcessedCount = _reportingStatistic.GetCounter(company, null, CounterType.UnprocessedMessagesCount);
            // Documents needing attention are the unviewed ones on the connection's routes plus
            // the company errors: 4 unviewed and 2 errors give 6.
            AttentionDocumentsCount = _reportingStatistic.GetCounter(company, _connection.Routes, CounterType.UnviewedDocuments) + ErrorsCount;
            RaisePropertyChanged(() => ErrorsCount);
            RaisePropertyChanged(() => NotProcessedCount);
        }

        /// <inheritdoc />
        protected override bool IsNeedExtendedInfo => true;
    }
}
