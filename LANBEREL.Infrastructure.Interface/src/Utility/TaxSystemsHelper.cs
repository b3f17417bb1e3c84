using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Utility
{
    /// <summary>
    /// Подбор бланков отчетов по типу плательщика и системам налогообложения организации.
    /// </summary>
    public static class TaxSystemsHelper
    {
        /// <summary>
        /// Бланк подходит организации: пустой список или None в бланке означает "для всех", иначе
        /// бланк и организация должны иметь общий элемент в каждом списке.
        /// </summary>
        public static bool IsSuitableFor(this IReportingInfo info, TaxpayerTypeEnum taxpayerType,
            IEnumerable<TaxationSystemEnum> taxationSystem, IEnumerable<OtherTaxesEnum> otherTaxes = null)
        {
            var taxSystems = taxationSystem ?? Enumerable.Empty<TaxationSystemEnum>();
            var others = otherTaxes ?? Enumerable.Empty<OtherTaxesEnum>();
            var types = info.TaxpayerTypes ?? new List<TaxpayerTypeEnum>();
            var infoTaxSystems = info.TaxSystems ?? new List<TaxationSystemEnum>();
            var infoOtherTaxes = info.OtherTaxes ?? Enumerable.Empty<OtherTaxesEnum>();
            return (!types.Any() || types.Contains(TaxpayerTypeEnum.None) || types.Contains(taxpayerType))
                && (!infoTaxSystems.Any() || infoTaxSystems.Contains(TaxationSystemEnum.None) || infoTaxSystems.Any(e => taxSystems.Contains(e)))
                && (!infoOtherTaxes.Any() || infoOtherTaxes.Contains(OtherTaxesEnum.None) || infoOtherTaxes.Any(e => others.Contains(e)));
        }
    }
}
