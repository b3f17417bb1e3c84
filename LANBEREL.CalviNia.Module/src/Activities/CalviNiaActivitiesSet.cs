/*
 * Builds reporting activities for this module. The constructor captures the data-access facade,
 * the unit-of-work service and the reporting-statistics repository. Each call to
 * GetRemoveDocumentsActivity passes those three shared dependencies, along with the given
 * documents and company, to a new RemoveDocumentsActivity.
 */
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.LogicLayer.Activities;
using LANBEREL.CalviNia.DAL.Entities;
using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.CalviNia.Module.Activities
{
    public class CalviNiaActivitiesSet : ICalviNiaActivitiesSet
    {
        #region ICalviNiaActivitiesSet Members

        public CalviNiaActivitiesSet(ICalviNiaDalFacade dalFacade,
                                    ICalviNiaUoWService uowService,
                                    ICalviNiaReportingStatisticRepository reportingStatistic)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Each call returns a fresh activity. The documents sequence is handed over as is and is
        /// not enumerated here.
        /// </summary>
        public virtual IActivity GetRemoveDocumentsActivity(IEnumerable<IDocument> documents, ICompany company)
        {
            return new RemoveDocumentsActivity(documents, _dalFacade, _uowService, _reportingStatistic, company);
        }
        #endregion

        /// <summary>
        /// Set once by the constructor and shared by every activity this set creates.
        /// </summary>
        private ICalviNiaDalFacade _dalFacade;
        private ICalviNiaUoWService _uowService;
        private ICalviNiaReportingStatisticRepository _reportingStatistic;
    }
}
