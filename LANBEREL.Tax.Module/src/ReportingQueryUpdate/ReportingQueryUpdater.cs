/*
 * Rewrites a shared reporting query so that it covers tax-module documents, and returns the same
 * object after changing it in place. The steps run in order, and several of them replace the tax
 * entry in Types, so a later flag overrides an earlier result. For example, if the description
 * yields some ids and IsIncomingLetters is set, Types[Tax] ends up holding only
 * NotificationMessage. The complaint step appends to whatever lists exist at that point, and a
 * requirement number replaces Identifiers with the ids found in the document repository.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.Module.ReportingQueryUpdate
{
    internal class ReportingQueryUpdater : IReportingQueryUpdater
    {
        private readonly ILoggerFacade _logger;
        private readonly ITaxSettingsService _settings;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;

        public ReportingQueryUpdater(ILoggerFacade logger, ITaxSettingsService settings, 
                                     ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _logger = logger;
            _settings = settings;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Update always returns the query it was given, never a copy.
        /// </summary>
        public ReportingInformationQueryParam Update(ReportingInformationQueryParam query)
        {
            _logger.Log(string.Format("ФНС. Обновление запроса {0}...", query.Description), Category.Debug,
                        Priority.Low);
            // An empty or null description leaves Types untouched. Otherwise the content types
            // whose friendly names match the description replace any earlier tax ids.
            if (!string.IsNullOrEmpty(query.Description))
            {
                List<int> ids = query.Description.FilterEnumByFriendlyName<DocumentContentType>().Select(t => (int)t).ToList();
                // The existing key is removed first because dictionary Add fails on a key that is
                // already present.
                if (query.Types.ContainsKey(ModuleType.Tax))
                    query.Types.Remove(ModuleType.Tax);
                query.Types.Add(ModuleType.Tax, ids);
            }

            // The setting is read on every call, and a true value forces the distribution
            // exclusion below.
            bool isShowDistr = _settings.GetSetting<bool>("tax:HideDistributions");
            // The exclusion applies when IsShowMaling is explicitly false or the setting is true.
            // A null IsShowMaling together with a false setting leaves ExcludedTypes unchanged.
            if ((query.IsShowMaling != null && !(bool)query.IsShowMaling) || isShowDistr)
            {
                if (query.ExcludedTypes.ContainsKey(ModuleType.Tax))
                    query.ExcludedTypes.Remove(ModuleType.Tax);

                var excludedTypes = new List<int>() { ((int)DocumentContentType.Distribution), ((int)DocumentContentType.DistributionAnswer), (int)DocumentContentType.DistributionTrueFalseAnswer };
                query.ExcludedTypes.Add(ModuleType.Tax, excludedTypes);
            }

            // Any non-null value, false as well as true, limits tax types to the three
            // distribution types and marks the query as incoming. This discards ids taken from the
            // description.
            if (query.IsIncomingMailings != null)
            {
                if (query.Types.ContainsKey(ModuleType.Tax))
                    query.Types.Remove(ModuleType.Tax);

                var excludedTypes = new List<int>() { ((int)DocumentContentType.Distribution), ((int)DocumentContentType.DistributionAnswer), (int)DocumentContentType.DistributionTrueFalseAnswer };
                query.Types.Add(ModuleType.Tax, excludedTypes);

                query.IsIncoming = true;
            }

            // This step runs after the mailings step, so when both flags are set only
            // NotificationMessage remains in the tax types.
            if (query.IsIncomingLetters != null)
            {
                if (query.Types.ContainsKey(ModuleType.Tax))
                    query.Types.Remove(ModuleType.Tax);

                var excludedTypes = new List<int>() { ((int)DocumentContentType.NotificationMessage) };
                query.Types.Add(ModuleType.Tax, excludedTypes);

                query.IsIncoming = true;
            }

            // Complaint is added to the existing tax list rather than replacing it. True puts it
            // among the included types and false among the excluded types, creating an empty list
            // first if needed.
            if(query.IsComplaintAnswer != null)
            {
                if(query.IsComplaintAnswer.Value)
                {
                    if(!query.Types.ContainsKey(ModuleType.Tax))
                        query.Types.Add(ModuleType.Tax, new List<int>());
                    query.Types[ModuleType.Tax].Add((int)DocumentContentType.Complaint);
                }
                else
                {
                    if (!query.ExcludedTypes.ContainsKey(ModuleType.Tax))
                        query.ExcludedTypes.Add(ModuleType.Tax, new List<int>());
                    query.ExcludedTypes[ModuleType.Tax].Add((int)DocumentContentType.Complaint);
                }

            }

            // Tax is added at most once, so repeated updates of the same query do not duplicate
            // it.
            if (!query.ForModules.Contains(ModuleType.Tax))
                query.ForModules.Add(ModuleType.Tax);

            // The identifiers come from a document query by requirement number inside a
            // unit-of-work scope, and they overwrite any Identifiers already on the query.
            if (!string.IsNullOrEmpty(query.RequirementNumber))
                using (_uowService.GetScope())
                    query.Identifiers = _dalFacade.Repositories.DocumentRepository.GetDocumentsIdentifiers(new TaxDocumentQueryParam
                    {
                        RequirementNumber = query.RequirementNumber
                    }).ToArray();

            _logger.Log("ФНС. Завершение обновления запроса.", Category.Debug, Priority.Low);
            return query;
        }
    }
}
