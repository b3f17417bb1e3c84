using LANBEREL.Repository.ReportingShedule;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// Репозиторий дат отчетных периодов
    /// </summary>
    public class PfrReportingPeriodSheduleRepository : ReportingPeriodSheduleRepository, IPfrReportingPeriodSheduleRepository
    {
        #region Constructors

        /// <summary>
        /// All behaviour comes from the base repository; this class only names where its dates XML
        /// is read from.
        /// </summary>
        public PfrReportingPeriodSheduleRepository()
        {

        }

        #endregion Constructors

        #region Overrides of ReportingSheduleRepositoryBase

        /// <summary>
        /// Имя сущности, из которой расширению необходимо читать XML
        /// </summary>
        protected override string _storeName
        {
            // Store name the base class uses to find the resource that holds the schedule XML.
            get { return "LANBEREL.Repository"; }
        }

        /// <summary>
        /// Имя файла, в котором находятся XML
        /// </summary>
        protected override string _datesXmlName
        {
            // Full resource name of the dates XML; it must match the embedded resource name
            // exactly or the dates cannot be loaded.
            get { return "LANBEREL.Repository.ReportingShedule.Pfr.ReportingSheduleDates.xml"; }
        }

        #endregion Overrides of ReportingSheduleRepositoryBase
    }
}
