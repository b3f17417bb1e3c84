using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Repositories
{
    /// <summary>
    /// Репозиторий больничных листов
    /// </summary>
    public interface IDisabiltySheetRepository
        : IQueryObjectRepository<IDisabiltySheet, IDisabiltySheetBuilder, DisabiltySheetQueryParam>
    {
    }
}
