using LANBEREL.Repository.ReportingShedule;

namespace LANBEREL.Fsrar.FormInfrastructure
{
    /// <summary>
    /// Репозиторий дат отчетных периодов ФСРАР
    /// </summary>
    public class FsrarReportingSheduleRepository : ReportingPeriodSheduleRepository, IFsrarReportingSheduleRepository
    {
        /// <summary>
        /// Имя сущности, из которой расширению необходимо читать XML
        /// </summary>
        protected override string _storeName
        {
            get { return "LANBEREL.Repository"; }
        }

        /// <summary>
        /// Имя файла, в котором находятся XML
        /// </summary>
        protected override string _datesXmlName
        {
            get { return "LANBEREL.Repository.ReportingShedule.Fsrar.ReportingSheduleDates.xml"; }
        }
    }
}
