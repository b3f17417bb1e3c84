/*
 * Marks everything unread for a company as viewed. Inside a unit-of-work scope it finds the
 * company's first connection and flags that connection's unviewed tax documents and unviewed ION
 * online reports as viewed, then commits. After that it decrements each of twelve per-company
 * reporting counters once per unit of its current value. With no connection nothing is changed and
 * no counter is touched.
 */
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Prism;


namespace LANBEREL.Tax.Module.EventHandlers
{
    internal class SetAllViwedHandler : IPracticesEventHandler<ICompany>
    {
        protected ITaxUoWService _uowService;
        protected ITaxDalFacade _dalFacade;
        protected ITaxReportingStatisticRepository _reportingStatistic;
        protected IEventAggregator _eventAggregator;

        public SetAllViwedHandler(ITaxUoWService uowService, 
            ITaxDalFacade dalFacade, 
            ITaxReportingStatisticRepository reportingStatistic, 
            IEventAggregator eventAggregator)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _eventAggregator = eventAggregator;
        }

        public void Handle(ICompany company)
        {
            using (var scope = _uowService.GetScope())
            {
                IConnection connection =
                    _dalFacade.Repositories.ConnectionRepository.Query(new DAL.QueryObjects.ConnectionQueryParam()
                    {
                        CompanyIdentifier = company.Identifier
                    }).FirstOrDefault();
                if (connection != null)
                {
                    var documentParam = new TaxDocumentQueryParam()
                    {
                        RelatedConnectionsIdentifiers = new System.Collections.Generic.List<string>() { connection.Identifier.ToString() },
                        Viewed = false
                    };
                    // Both updates use the same connection filter plus Viewed = false, so only
                    // items not yet seen are changed.
                    _dalFacade.Repositories.DocumentRepository.SetViewed(documentParam);
                    var ionParam = new TaxIonOnlineQueryParam()
                    {
                        RelatedConnectionsIdentifiers = new System.Collections.Generic.List<string>() { connection.Identifier.ToString() },
                        Viewed = false
                    };
                    _dalFacade.Repositories.IonOnlineReportRepository.SetViewed(ionParam);
                    // Counters are adjusted only after the commit, so if committing throws, the
                    // counters keep their old values.
                    scope.Commit();

                    // Only the counter types listed here are reset; a counter type left out of
                    // this list keeps its count after everything is marked viewed.
                    DecrementCounter(company, CounterType.Inbox);
                    DecrementCounter(company, CounterType.Important);
                    DecrementCounter(company, CounterType.Notification);
                    DecrementCounter(company, CounterType.Reply);
                    DecrementCounter(company, CounterType.ReplyToClarification);
                    DecrementCounter(company, CounterType.Declaraion_1151111);
                    DecrementCounter(company, CounterType.RequestKPP);
                    DecrementCounter(company, CounterType.RequestKPP_AnswerExtDocsON);
                    DecrementCounter(company, CounterType.RequestKPP_ExtDoc);
                    DecrementCounter(company, CounterType.Declaraion_1162001);
                    DecrementCounter(company, CounterType.Declaraion_1151042);
                    DecrementCounter(company, CounterType.Declaraion_1160050);
                }
            }
        }

        /// <summary>
        /// Reads the counter once and then calls the repository's decrement that many times, so the
        /// loop bound does not move while the value drops; a reading of 3 gives three decrement
        /// calls, and 0 or a negative reading gives none.
        /// </summary>
        private void DecrementCounter(ICompany company, CounterType counter)
        {
            long countDoc = _reportingStatistic.GetCounter(company, null, counter);
            for (int i = 0; i < countDoc; i++)
            {
                _reportingStatistic.DecrementCounter(company, null, counter);
            }
        }
    }
}
