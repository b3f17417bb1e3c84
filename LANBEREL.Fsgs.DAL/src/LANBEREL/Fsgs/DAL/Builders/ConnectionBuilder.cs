using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Строитель объектов связи с сервером обмена.
    /// </summary>
    public class ConnectionBuilder : BaseEntityBuilder<IConnection>, IConnectionBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ConnectionBuilder" />.
        /// </summary>
        /// <param name="connection">Сущность, которая будет возвращена в результате работы строителя.</param>
        public ConnectionBuilder(IConnection connection) : base(connection)
        {
            // Every connection built here can exchange mail, whatever value the supplied entity
            // had.
            _entity.CanExchangeMail = true;
        }

        /// <inheritdoc />
        public IConnectionBuilder ForCompany(ICompany company)
        {
            // Replaces any company already set. Returns the same builder so calls can be chained.
            _entity.Company = company;

            return this;
        }
    }
}
