/*
 * Adjusts a reporting-information query for the PFR exchange module and returns the same query
 * object. It rebuilds the module's type filter from the description text, sets the mailing and
 * incoming category filters, makes sure the module is listed in ForModules, and maps the region
 * code to a PFR code through the codes repository.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.LogicLayer;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Pfr.Module.ReportingQueryUpdate
{
    /// <summary>
    /// Обновление параметров запроса для получения информации о документах обмена ПФР
    /// </summary>
    class ReportingQueryUpdater: IReportingQueryUpdater
    {
        private readonly IPfrCodesRepository _codesRep;
        private readonly ILoggerFacade _logger;
        public ReportingQueryUpdater(IPfrCodesRepository codesRep,ILoggerFacade logger)
        {
            _codesRep = codesRep;
            _logger = logger;
        }
        #region IReportingQueryUpdater Members

        public Infrastructure.DAL.ReportingInformationQueryParam Update(Infrastructure.DAL.ReportingInformationQueryParam query)
        {
            _logger.Log(string.Format("ПФР. Обновление запроса {0}...", query.Description), Category.Info, Priority.High);

            if (!string.IsNullOrEmpty(query.Description))
            {
                // Collects, as integers, the exchange types whose friendly names match the
                // description text.
                var types = query.Description.FilterEnumByFriendlyName<ExchangeType>().Select(t => (int)t).ToList();

                //Удалить свой фильтр
                if (query.Types.ContainsKey(LANBEREL.Repository.Enums.ModuleType.PfrExchange))
                {
                    // The module's previous entry is removed so that the Add below does not meet
                    // an existing key; the new list replaces it even when it is empty.
                    query.Types.Remove(LANBEREL.Repository.Enums.ModuleType.PfrExchange);
                }

                query.Types.Add(LANBEREL.Repository.Enums.ModuleType.PfrExchange, types);
            }

            if (query.IsShowMaling!=null)
            {
                if (!query.IsShowMaling.Value)
                {
                    // Only an explicit false excludes the mailing category; null or true leaves
                    // ExcludedPfrCategories unchanged.
                    query.ExcludedPfrCategories = new[]{(int)LANBEREL.Pfr.DAL.Enums.DocumentExchangeCategories.PFRMailing};
                }
            }

            //Принятые комплекты
            if (query.IsIncomingMailings != null)
            {
                // Any non-null value, including false, selects incoming mailings.
                query.PfrCategory = (int)LANBEREL.Pfr.DAL.Enums.DocumentExchangeCategories.PFRMailing;
                query.IsIncoming = true;
            }

            //Принятые письма
            if (query.IsIncomingLetters!=null)
            {
                // If both flags are set, this block runs last, so PfrCategory ends up as
                // ProviderLetter.
                query.PfrCategory = (int)LANBEREL.Pfr.DAL.Enums.DocumentExchangeCategories.ProviderLetter;
                query.IsIncoming = true;
            }

            //Всегда указывать тип ответа ответа ПФР
            if (!query.ForModules.Contains(LANBEREL.Repository.Enums.ModuleType.PfrExchange))
            {
                // The check prevents adding the module twice.
                query.ForModules.Add(LANBEREL.Repository.Enums.ModuleType.PfrExchange);
            }

            //Получить код ПФР региона
            if (!string.IsNullOrEmpty(query.RegionCode))
            {
                // The repository converts the region code into the PFR region code used by the
                // query.
                query.PfrRegionCode = _codesRep.GetPfrCode(query.RegionCode);
            }

            _logger.Log("ПФР. Завершение обновления запроса.", Category.Info, Priority.High);
            return query;
        }

        #endregion
    }

}
