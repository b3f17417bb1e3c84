using System;
using LANBEREL.Admin.LogicLayer.Services;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Admin.Transfer.Services
{
    /// <summary>
    /// Перенос данных между базами и хранилищами. Схемы модулей, которые он переносит, в этой
    /// сборке не описаны, поэтому перенос отказывает, ничего не меняя.
    /// </summary>
    public class TransferService : ITransferService
    {
        public void ImportDataFromDb(string connectionString, string storageFolderPath, IProgressReport progress)
        {
            throw new NotSupportedException("Импорт организаций из другой базы данных недоступен");
        }

        public void MigrateToAnotherStorage(IProgressReport progress)
        {
            throw new NotSupportedException("Перенос содержимого документов в другое хранилище недоступен");
        }
    }
}
