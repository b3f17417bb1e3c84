namespace LANBEREL.Edo.DAL.Specifications
{
    using System;

    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Utility.Specifications;

    /// <summary>
    /// Представляет специфИфИкации на поиск конфигурационных данных для соединений.
    /// </summary>
    public interface IConnectionSpecificationsSet
    {
        /// <summary>
        /// Все имеющиеся соединения.
        /// </summary>
        ISpecification<IConnection> AllAvailableConnections { get; }

        /// <summary>
        /// Вернуть соединение по идентификатору.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IConnection> ById(Guid id);

        /// <summary>
        /// Get connection by company
        /// </summary>
        /// <param name="company">Company</param>
        /// <returns>Connection specification</returns>
        ISpecification<IConnection> ForCompany(ICompany company);

        /// <summary>
        /// Для всех активных организаций
        /// </summary>
        ISpecification<IConnection> ForNotArchiveAvailableCompany { get; }

        /// <summary>
        /// Соединения с лимитным режимом работы.
        /// </summary>
        ISpecification<IConnection> AllAvailableWithLimitedMode { get; }

        /// <summary>
        /// Соединения с сертификатом РТ.
        /// </summary>
        ISpecification<IConnection> AllAvailableWithLorviTecCert { get; }

        /// <summary>
        /// Get all with setting AllowSync
        /// </summary>
        ISpecification<IConnection> WithAllowSync { get; }
    }
}
