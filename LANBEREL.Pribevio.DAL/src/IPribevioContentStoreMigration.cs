using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Pribevio.DAL
{
    /// <summary>
    /// Перенос содержимого документов ФСС между базой данных и файловым хранилищем.
    /// </summary>
    public interface IPribevioContentStoreMigration : IContentStoreMigration
    {
    }
}
