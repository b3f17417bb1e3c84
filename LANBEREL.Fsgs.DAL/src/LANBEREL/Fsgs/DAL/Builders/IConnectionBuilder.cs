using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Представляет интерфейс строителя объектов связи с сервером обмена.
    /// </summary>
    public interface IConnectionBuilder : IEntityBuilder<IConnection>
    {
        /// <summary>
        /// Определяет, для какой компании создается связь с сервером обмена.
        /// </summary>
        /// <param name="company">Сущность компании.</param>
        /// <returns>Строитель объекта сервера.</returns>
        IConnectionBuilder ForCompany(ICompany company);
    }
}
