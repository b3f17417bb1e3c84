namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using LANBEREL.Infrastructure.DAL.Entities;

    /// <summary>
    /// Настройки для отключения отчетов
    /// </summary>
    public class DisabledReportingEntity : IDisabledReporting
    {
        /// <summary>
        /// Идентификатор компании
        /// </summary>
        public Guid CompanyIdentifier { get; set; }

        #region IDisabledReporting реализация

        /// <summary>
        /// Gets or sets идентификатор отчета
        /// </summary>
        public string ReportIdentifier { get; set; }
        #endregion
    }
}
