namespace LANBEREL.Pribevio.DAL.Builders
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Построитель для настроек запрета формирования отчетов
    /// </summary>
    public class DisabledReportingBuilder : BaseEntityBuilder<IDisabledReporting>, IDisabledReportingBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="DisabledReportingBuilder"/>.
        /// </summary>
        /// <param name="setting">
        /// Настройка запрета формирования
        /// </param>
        public DisabledReportingBuilder(IDisabledReporting setting)
            : base(setting)
        {
        }

        /// <summary>
        /// Вызов построения сущности с учетом компании.
        /// </summary>
        /// <returns>
        /// Построитель
        /// </returns>
        public IDisabledReportingBuilder SetCompany(ICompany company)
        {
            // Only the company identifier is copied. A null company throws before anything is set,
            // and ReportIdentifier must be set separately.
            _entity.CompanyIdentifier = company.Identifier;
            return this;
        }         
    }
}
