using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Edo.DAL
{
    /// <summary>
    /// Перенос содержимого документов ЭДО между базой данных и файловым хранилищем.
    /// </summary>
    public interface IEdoContentStoreMigration : IContentStoreMigration
    {
    }
}
