using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Infrastructure.DAL.Services
{
    /// <summary>
    /// Перенос содержимого документов модуля между базой данных и файловым хранилищем: читает через
    /// набор репозиториев текущего хранилища и записывает через набор, построенный под другое.
    /// </summary>
    public interface IContentStoreMigration
    {
        /// <summary>
        /// Переносит содержимое в файловое хранилище (toFileStore) или в базу данных.
        /// </summary>
        void MoveContent(bool toFileStore, IProgressReport progress);
    }
}
