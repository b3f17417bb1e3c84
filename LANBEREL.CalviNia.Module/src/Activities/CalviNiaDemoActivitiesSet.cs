/*
 * A demo-mode variant of CalviNiaActivitiesSet that declares no members of its own, so it behaves
 * exactly as its base class.
 */
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;

namespace LANBEREL.CalviNia.Module.Activities
{
    /// <summary>
    /// Набор активностей для демонстрационного режима
    /// </summary>
    public class CalviNiaDemoActivitiesSet : CalviNiaActivitiesSet
    {
        /// <summary>
        /// The three dependencies go unchanged to the base constructor; this constructor does
        /// nothing else with them.
        /// </summary>
        public CalviNiaDemoActivitiesSet(ICalviNiaDalFacade dalFacade, ICalviNiaUoWService uowService, ICalviNiaReportingStatisticRepository reportingStatistic) : base(dalFacade, uowService, reportingStatistic)
        { }
    }
}
