namespace LANBEREL.Pribevio.DAL.Builders
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Построитель для соединения
    /// </summary>
    public class ConnectionBuilder : BaseEntityBuilder<IConnection>, IConnectionBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="ConnectionBuilder"/>.
        /// </summary>
        /// <param name="connection">
        /// Соединение
        /// </param>
        public ConnectionBuilder(IConnection connection)
            : base(connection)
        {
            // Every connection passed to this builder gets CanExchangeMail set to true,
            // overwriting any earlier value. To keep it false, set it after construction.
            _entity.CanExchangeMail = true;
        }

        /// <summary>
        /// Вызов построения сущности с учетом компании.
        /// </summary>
        /// <returns>
        /// Построитель
        /// </returns>
        public IConnectionBuilder ForCompany(ICompany company)
        {
            // The company is stored as given. A null company is only caught later by the
            // NotNullValidator on IConnection.Company.
            _entity.Company = company;
            return this;
        }
    }
}
