using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие требования отобразить блок отчетности
    /// </summary>
    public class NavigateToReportingRequestedArgs
    {
        /// <summary>
        /// Блок отчетности
        /// </summary>
        public ReportingPartsNames State { get; set; }

        /// <summary>
        /// Текущая компания
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Без обновления при переходе на страницу
        /// </summary>
        public bool WithoutRefresh { get; set; }
    }
}
