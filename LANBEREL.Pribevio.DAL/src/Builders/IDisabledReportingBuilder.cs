namespace LANBEREL.Pribevio.DAL.Builders
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Интерфейс построителя для запрета формирования отчетов
    /// </summary>
    public interface IDisabledReportingBuilder : IEntityBuilder<IDisabledReporting>
    {
        /// <summary>
        /// Вызов построения сущности с учетом компании.
        /// </summary>
        /// <returns>
        /// Построитель
        /// </returns>
        IDisabledReportingBuilder SetCompany(ICompany company);
    }
}
