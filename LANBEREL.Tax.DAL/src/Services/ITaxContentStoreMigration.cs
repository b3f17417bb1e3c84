using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Tax.DAL.Services
{
    /// <summary>
    /// Перенос содержимого документов ФНС между базой данных и файловым хранилищем.
    /// </summary>
    public interface ITaxContentStoreMigration : IContentStoreMigration
    {
    }
}
