/*
 * Changes the given query object in place and returns that same object. When a description is
 * given, it replaces this module's type filter with the document types the description matches. In
 * every case it adds the module to the list of modules queried, if it is not there already.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using ModuleType = LANBEREL.Repository.Enums.ModuleType;

namespace LANBEREL.Pribevio.Module.ReportingQueryUpdate
{
    /// <summary>
    /// Adds the fund module to a reporting query; a description narrows the fund document types to
    /// those whose friendly name matches it.
    /// </summary>
    internal class ReportingQueryUpdater : IReportingQueryUpdater
    {
        private readonly ILoggerFacade _logger;

        public ReportingQueryUpdater(ILoggerFacade logger)
        {
            _logger = logger;
        }

        public ReportingInformationQueryParam Update(ReportingInformationQueryParam query)
        {
            _logger.Log(string.Format("ФСС. Обновление запроса {0}...", query.Description), Category.Debug, Priority.Low);
            if (!String.IsNullOrEmpty(query.Description))
            {
                // Each matching DocumentType becomes its int code, and this list becomes the
                // module's type filter, even when it is empty.
                var types = query.Description.FilterEnumByFriendlyName<DocumentType>().Select(t => (int)t).ToList();
                // Removing the old entry first means the new list replaces an earlier filter for
                // the module instead of being merged with it.
                if (query.Types.ContainsKey(ModuleType.Pribevio))
                {
                    query.Types.Remove(ModuleType.Pribevio);
                }
                query.Types.Add(ModuleType.Pribevio, types);
            }
            // Checked first so that repeated updates of the same query list the module only once.
            if (!query.ForModules.Contains(ModuleType.Pribevio))
            {
                query.ForModules.Add(ModuleType.Pribevio);
            }
            _logger.Log("ФСС. Завершение обновления запроса.", Category.Debug, Priority.Low);
            return query;
        }
    }
}
