using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Services.DAL.FinancialReporting.Repositories
{
    /// <summary>
    /// Репозиторий финансовой отчетности контрагентов.
    /// </summary>
    public interface IFinancialStatementRepository : IQueryObjectRepository<IFinancialStatement, IFinancialStatementBuilder, FinancialStatementQueryParam>
    {
    }
}
