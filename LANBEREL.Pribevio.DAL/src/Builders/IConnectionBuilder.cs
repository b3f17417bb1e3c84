namespace LANBEREL.Pribevio.DAL.Builders
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Интерфейс построителя соединения
    /// </summary>
    public interface IConnectionBuilder : IEntityBuilder<IConnection>
    {
        /// <summary>
        /// Вызов построения сущности с учетом компании.
        /// </summary>
        /// <returns>
        /// Построитель
        /// </returns>
        IConnectionBuilder ForCompany(ICompany company);
    }
}
