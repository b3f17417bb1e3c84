using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Подбор отчета для организации.
    /// </summary>
    public static class NextReportingInfoExtensions
    {
        /// <summary>
        /// Отчет подходит организации с типом плательщика <paramref name="taxpayerType"/> и налоговыми
        /// параметрами <paramref name="taxParams"/>: пустой список или None в отчете означает "для всех",
        /// иначе отчет и организация должны иметь общий элемент в каждом списке.
        /// </summary>
        public static bool IsSuitableFor(this INextReportingInfo report, TaxpayerTypeEnum taxpayerType, ITaxParams taxParams)
        {
            var taxSystems = taxParams.TaxSystemTypes ?? Enumerable.Empty<TaxationSystemEnum>();
            var otherTaxes = taxParams.OtherTaxesTypes ?? Enumerable.Empty<OtherTaxesEnum>();
            return (!report.Types.Any() || report.Types.Contains(TaxpayerTypeEnum.None) || report.Types.Contains(taxpayerType))
                && (!report.TaxSystems.Any() || report.TaxSystems.Contains(TaxationSystemEnum.None) || report.TaxSystems.Any(e => taxSystems.Contains(e)))
                && (!report.OtherTaxes.Any() || report.OtherTaxes.Contains(OtherTaxesEnum.None) || report.OtherTaxes.Any(e => otherTaxes.Contains(e)));
        }
    }
}
