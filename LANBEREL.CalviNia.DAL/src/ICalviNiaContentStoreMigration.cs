using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.CalviNia.DAL
{
    /// <summary>
    /// Перенос содержимого документов КальвиНиа между базой данных и файловым хранилищем.
    /// </summary>
    public interface ICalviNiaContentStoreMigration : IContentStoreMigration
    {
    }
}
