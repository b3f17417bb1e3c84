using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Talrefen.DAL
{
    /// <summary>
    /// Перенос содержимого документов Талрефен между базой данных и файловым хранилищем.
    /// </summary>
    public interface ITalrefenContentStoreMigration : IContentStoreMigration
    {
    }
}
