using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;

namespace LANBEREL.Talrefen.Module.Activities
{
    /// <summary>
    /// Adds no members, so all activity behaviour comes from TalrefenActivitiesSet.
    /// </summary>
    public class TalrefenDemoActivitiesSet : TalrefenActivitiesSet
    {
        /// <summary>
        /// Passes every dependency straight to the base constructor.
        /// </summary>
        public TalrefenDemoActivitiesSet(
            ITalrefenDalFacade dalFacade,
            ITalrefenUoWService uowService,
            ITalrefenReportingStatisticRepository reportingStatistic
            ) : base(dalFacade, uowService, reportingStatistic)
        {
        }        
    }
}
