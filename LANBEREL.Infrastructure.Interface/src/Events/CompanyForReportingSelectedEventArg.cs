using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события выбора компании
    /// для которой формируется отчетность
    /// </summary>
    public class CompanyForReportingSelectedEventArg
    {
        /// <summary>
        /// The reporting company is fixed at construction, so subscribers cannot retarget the
        /// selection.
        /// </summary>
        public CompanyForReportingSelectedEventArg(ICompany company)
        {
            ReportingCompany = company;
        }

        public ICompany ReportingCompany { get; private set; }
    }
}
