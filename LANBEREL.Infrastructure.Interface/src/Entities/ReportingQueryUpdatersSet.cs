/*
 * Chains the registered IReportingQueryUpdater instances into a pipeline: Update passes the query
 * to each updater in registration order and feeds each result to the next.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Класс для набора обновителей запросов.
    /// </summary>
    public class ReportingQueryUpdatersSet : IReportingQueryUpdatersSet
    {
        protected List<IReportingQueryUpdater> _updaters;
        public ReportingQueryUpdatersSet()
        {
            _updaters = new List<IReportingQueryUpdater>();
        }

        /// <summary>
        /// Регистрация обновителя
        /// </summary>
        /// <param name="updater"></param>
        public void Register(IReportingQueryUpdater updater)
        {
            // Duplicates are not filtered, so an updater registered twice is applied twice.
            _updaters.Add(updater);
        }

        public ReportingInformationQueryParam Update(ReportingInformationQueryParam query)
        {
            // With no updaters the input query comes back unchanged; with A then B, the result is
            // B.Update(A.Update(query)).
            return _updaters.Aggregate(query, (current, reportingQueryUpdater) => reportingQueryUpdater.Update(current));
        }
    }


}
