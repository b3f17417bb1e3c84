using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события окончания работы с организацией
    /// </summary>
    public class CompanyEditCompleteEventArgs
    {
        public CompanyEditCompleteEventArgs(ICompany company, WorkMode workMode)
        {
            Company = company;
            WorkMode = workMode;
        }

        /// <summary>
        /// Организация
        /// </summary>
        public ICompany Company { get; private set; }

        /// <summary>
        /// Режим, в котором работали с организацией
        /// </summary>
        public WorkMode WorkMode { get; private set; }
    }
}
