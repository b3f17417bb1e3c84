/*
 * Builds document-removal activities for a company. Each activity gets the DAL facade,
 * unit-of-work service and reporting statistic repository injected here, so every activity from
 * one set shares those same three instances.
 */
namespace LANBEREL.Talrefen.Module.Activities
{
    using System.Collections.Generic;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Talrefen.DAL;
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Talrefen.LogicLayer.Activities;
    using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;
    using LANBEREL.UnitOfWork;

    /// <summary>
    /// Represents TALREFEN activities sets
    /// </summary>
    public class TalrefenActivitiesSet : ITalrefenActivitiesSet
    {
        private ITalrefenDalFacade _dalFacade;

        private ITalrefenUoWService _uowService;

        private ITalrefenReportingStatisticRepository _reportingStatistic;

        public TalrefenActivitiesSet(ITalrefenDalFacade dalFacade, ITalrefenUoWService uowService, ITalrefenReportingStatisticRepository reportingStatistic)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Creates a new activity on every call, passing the documents and company straight through
        /// alongside the shared dependencies.
        /// </summary>
        public virtual IActivity GetRemoveDocumentsActivity(IEnumerable<IDocument> documents, ICompany company)
        {
            return new RemoveDocumentsActivity(
                documents,
                _dalFacade,
                _uowService,
                _reportingStatistic,
                company);
        }
    }
}
