namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Интерфейс настроек для запрета формирования отчетов
    /// </summary>
    public interface IDisabledReporting
    {
        /// <summary>
        /// Gets or sets идентификатор документа
        /// </summary>
        string ReportIdentifier { get; set; }

        /// <summary>
        /// Gets or sets идентификатор компании
        /// </summary>
        Guid CompanyIdentifier { get; set; }
    }
}
