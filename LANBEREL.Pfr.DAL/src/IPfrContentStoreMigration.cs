using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Pfr.DAL
{
    /// <summary>
    /// Перенос содержимого документов ПФР между базой данных и файловым хранилищем.
    /// </summary>
    public interface IPfrContentStoreMigration : IContentStoreMigration
    {
    }
}
