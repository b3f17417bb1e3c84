using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsgs.DAL.Facade
{
    /// <summary>
    /// Перенос содержимого документов ФСГС между базой данных и файловым хранилищем.
    /// </summary>
    public interface IFsgsContentStoreMigration : IContentStoreMigration
    {
    }
}
