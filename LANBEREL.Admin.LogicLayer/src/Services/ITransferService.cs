using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Admin.LogicLayer.Services
{
    /// <summary>
    /// Перенос данных: импорт организаций из другой базы данных и перенос содержимого документов
    /// между базой данных и файловым хранилищем.
    /// </summary>
    public interface ITransferService
    {
        /// <summary>
        /// Импортирует организации из базы данных по строке подключения; storageFolderPath —
        /// папка файлового хранилища той базы, если она его использует.
        /// </summary>
        void ImportDataFromDb(string connectionString, string storageFolderPath, IProgressReport progress);

        /// <summary>
        /// Переносит содержимое документов в другое хранилище (база данных или файлы) и
        /// переключает настройку inf:UseFileStore.
        /// </summary>
        void MigrateToAnotherStorage(IProgressReport progress);
    }
}
