namespace LANBEREL.CalviNia.Module
{
    using System.Linq;

    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Repository.Enums;

    /// <summary>
    /// Модификатор параметров запроса информации об отчетности от всех модулей
    /// </summary>
    internal class ReportingQueryUpdater : IReportingQueryUpdater
    {
        /// <summary>
        /// Idempotent: calling it repeatedly adds CalviNia to ForModules at most once, and the same
        /// query object is changed and returned.
        /// </summary>
        public ReportingInformationQueryParam Update(ReportingInformationQueryParam query)
        {
            if (!query.ForModules.Contains(ModuleType.CalviNia))
            {
                query.ForModules.Add(ModuleType.CalviNia);
            }
            return query;
        }
    }
}
