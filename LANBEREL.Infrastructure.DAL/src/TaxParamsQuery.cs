using System;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Structure to get params from TaxParams
    /// </summary>
    public struct TaxParamsQuery
    {
        /// <summary>
        /// Для экземпляра в архиве?
        /// </summary>
        public bool? ForArchiveCompany { get; set; }

        /// <summary>
        /// Идентификатор компании
        /// </summary>
        public Guid? CompanyIdentifier { get; set; }
    }
}
