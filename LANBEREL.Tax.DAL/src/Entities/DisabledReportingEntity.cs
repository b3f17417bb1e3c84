using System;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Marks a report form code as disabled for one company.
    /// </summary>
    public class DisabledReportingEntity : IDisabledReporting
    {
        /// <summary>
        /// Код формы отчетности
        /// </summary>
        public string Knd { get; set; }

        /// <summary>
        /// Идентификатор компании
        /// </summary>
        public Guid CompanyIdentifier { get; set; }
    }
}
