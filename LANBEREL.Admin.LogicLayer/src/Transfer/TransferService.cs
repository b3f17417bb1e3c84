/*
 * Carries out both transfer operations by walking one ordered array of per-module content-store
 * migrations. Import first asks the infrastructure migration how the source database stores
 * documents. It checks the folder only when the source stores documents in files, then hands the
 * same arguments to each module's ImportFrom. Storage migration derives the target from the
 * current inf:UseFileStore value and runs each module's MoveContent. The setting is written back
 * only after the loop ends. Nothing here catches exceptions, so a failing module stops the loop
 * and later modules are not run.
 */
using System;
using System.IO;
using LANBEREL.Admin.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.CalviNia.DAL;
using LANBEREL.Edo.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsrar.DAL;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Services.DAL;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Tax.DAL.Services;

namespace LANBEREL.Admin.Transfer.Services
{
    /// <summary>
    /// Перенос данных между базами и хранилищами.
    /// </summary>
    public class TransferService : ITransferService
    {
        /// <summary>
        /// Read and written only for the UseFileStore setting.
        /// </summary>
        private readonly IApplicationSettingsService _settings;
        /// <summary>
        /// Held apart because only this migration is asked how the source database stores
        /// documents; the same instance is also the first entry of _migrations.
        /// </summary>
        private readonly IInfrastructureContentStoreMigration _infrastructureMigration;
        /// <summary>
        /// Eleven entries; both operations iterate them in this order.
        /// </summary>
        private readonly IContentStoreMigration[] _migrations;

        public TransferService(IApplicationSettingsService settings, ITaxContentStoreMigration taxMigration,
            IPfrContentStoreMigration pfrMigration, IFsgsContentStoreMigration fsgsMigration, IFsrarContentStoreMigration fsrarMigration,
            ITalrefenContentStoreMigration talrefenMigration, ICalviNiaContentStoreMigration calviNiaMigration,
            IPribevioContentStoreMigration pribevioMigration, IEdoContentStoreMigration edoMigration,
            IInfrastructureContentStoreMigration infrastructureMigration, IServicesContentStoreMigration servicesMigration,
            IOrgStructureContentStoreMigration orgStructureMigration)
        {
            _settings = settings;
            _infrastructureMigration = infrastructureMigration;
            // Организации (инфраструктура) идут первыми: данные модулей ссылаются на них.
            _migrations = new IContentStoreMigration[]
                {
                    infrastructureMigration, orgStructureMigration, taxMigration, pfrMigration, fsgsMigration, pribevioMigration, edoMigration, fsrarMigration,
                    talrefenMigration, calviNiaMigration, servicesMigration
                };
        }

        /// <summary>
        /// Переносит организации другой базы этой программы и их данные в каждом модуле; база,
        /// хранящая документы в файлах, требует папку своего хранилища.
        /// </summary>
        public void ImportDataFromDb(string connectionString, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportProgress("Импорт организаций из другой базы данных");
            // Asked once, and the same flag is passed to every module below.
            var sourceUsesFileStore = _infrastructureMigration.SourceUsesFileStore(connectionString);
            // When the source keeps documents in the database, the folder is not checked at all
            // and may be missing or null; it is still passed to each module.
            if (sourceUsesFileStore && !Directory.Exists(storageFolderPath))
                throw new InvalidOperationException("База данных хранит документы в файлах: укажите папку ее хранилища");
            foreach (var migration in _migrations)
                migration.ImportFrom(connectionString, sourceUsesFileStore, storageFolderPath, progress);
            progress.ReportProgress("Импорт завершен");
        }

        /// <summary>
        /// Переносит содержимое каждого модуля в другое хранилище и лишь затем переключает
        /// inf:UseFileStore; ошибка модуля прерывает перенос, и настройка остается прежней
        /// (перенесенное уже модулями остается и в прежнем хранилище).
        /// </summary>
        public void MigrateToAnotherStorage(IProgressReport progress)
        {
            // The target is the opposite of the current setting: if it is false, content now lives
            // in the database and toFileStore becomes true.
            var toFileStore = !_settings.GetSetting<bool>(SettingsNames.UseFileStore);
            progress.ReportProgress(toFileStore ? "Перенос содержимого в файловое хранилище" : "Перенос содержимого в базу данных");
            foreach (var migration in _migrations)
                migration.MoveContent(toFileStore, progress);
            // Saving the negated value means two successful runs bring the setting back to where
            // it started.
            _settings.SaveSetting(SettingsNames.UseFileStore, toFileStore);
            progress.ReportProgress("Перенос завершен");
        }
    }
}
