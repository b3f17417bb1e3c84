using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Services.DAL.EGRUL.Repositories
{
    /// <summary>
    /// Репозиторий заказанных выписок ЕГРЮЛ/ЕГРИП.
    /// </summary>
    public interface IOrderedStatementRepository : IQueryObjectRepository<IOrderedStatement, IOrderedStatementBuilder, DocumentQueryParam>
    {
    }
}
