using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsrar.DAL
{
    /// <summary>
    /// Перенос содержимого документов ФСРАР между базой данных и файловым хранилищем.
    /// </summary>
    public interface IFsrarContentStoreMigration : IContentStoreMigration
    {
    }
}
