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

        /// <summary>
        /// Переносит в текущую базу данные модуля всех организаций другой базы этой программы
        /// (connectionString): читает их в единице работы над той базой через набор репозиториев ее
        /// хранилища (sourceUsesFileStore; файлы ищутся в папке storageFolderPath) и сохраняет
        /// через набор текущего; запись с тем же идентификатором обновляется.
        /// </summary>
        void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress);
    }
}
