/*
 * Extends the generic reporting statistic repository for tax documents with counters kept per
 * company and route. Callers adjust counters when a document's viewed or accept state changes,
 * after a new exchange is received, or directly by increment and decrement. GetCounter reads one
 * counter type as a total over several routes.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.LogicLayer.ReportingStatistic
{
    public interface ITaxReportingStatisticRepository : IReportingStatisticRepository<IDocument, TaxConnectionInfo>
    {
        void UpdateCounterOnViewedChanged(ICompany company, IDocument doc);
        /// <summary>
        /// oldStatus is the accept state the document had before the change.
        /// </summary>
        void UpdateCounterOnAcceptStateChanged(ICompany company , IDocument doc, Tax.DAL.Enums.DocumentAcceptState oldStatus);
        long GetCounter(ICompany company , IEnumerable<ITaxRoute> routes, CounterType counter);
        void IncrementCounter(ICompany company , ITaxRoute route, CounterType counter);
        void DecrementCounter(ICompany company, ITaxRoute route, CounterType counter);

        /// <summary>
        /// Обновить счетчики после операции получения
        /// </summary>
        /// <param name="company">Предприятие, для которого нужно обновить счетчики</param>
        /// <param name="doc">Добавленный документ</param>
        void UpdateCountersOnGetNewExchange(ICompany company, IDocument doc);
    }
}
