using System;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Tax.DAL
{
    /// <summary>
    /// Параметры выгрузки актуальной информации об организациях,
    /// для которых запрещена отчетность
    /// </summary>
    public struct TaxDisabledReportingQueryParam
    {
        /// <summary>
        /// Количество пропускаемых элементов
        /// </summary>
        public int? SkipCount { get; set; }

        /// <summary>
        /// Количество возвращаемых элементов
        /// </summary>
        public int? TakeCount { get; set; }

        /// <summary>
        /// Индентификаторы компаний-учредителей
        /// </summary>
        public Guid[] CompanyIdentifiers { get; set; }
    }
}
