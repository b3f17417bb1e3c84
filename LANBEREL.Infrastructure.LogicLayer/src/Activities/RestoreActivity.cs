/*
 * Restores the application from a backup archive holding a database backup, a file archive and an
 * XML info file that records the backup's version. InnerRun either takes the unpacked paths from a
 * can-restore check activity or unpacks the archive itself. It then reads the info file, rejects a
 * backup newer than the product, restores the database, reinstalls the product when the backup is
 * older, replaces the file store and deletes temporary files. The inherited path fields carry
 * state between these steps, so they must be set before any restore step reads them.
 */
using ICSharpCode.SharpZipLib.Zip;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Bacup;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using LANBEREL.Repository.Installer;
using System.Xml;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    public class RestoreActivity : BaseRestoreActivity
    {
        /// <summary>
        /// Фасад с доменной моделью
        /// </summary>
        private IInfrastructureDalFacade _dalFacade;
        /// <summary>
        /// Сервис работы с UoW
        /// </summary>
        private IInfrastructureUoWService _uowService;
        /// <summary>
        /// Настройки приложения
        /// </summary>
        private IApplicationSettingsService _settings;
        /// <summary>
        /// Активность бэкапа
        /// </summary>
        private IInfrastructureActivitiesSet _activitySet;
        /// <summary>
        ///  Проверка бакапа на возможность восстановления.
        /// </summary>
        private ICanRestoreActivity _canRestoreActivity;
        /// <summary>
        /// Путь к временной папке.
        /// </summary>
        private string _tmpDir;
        /// <summary>
        /// Запустить активность с проверкой бэкапа на восстановление
        /// </summary>
        private bool _runWithCheck;
        /// <summary>
        /// Класс, осуществляющий создание формы для переустановки приложения в сценарии наката патча базы
        /// </summary>
        private InstallerClass _installerClass;

        /// <summary>
        /// When runWithCheck is false, no check activity is created. The field then stays null,
        /// which is harmless because InnerRun tests the same flag before touching it.
        /// </summary>
        public RestoreActivity(string backupPath, IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService, IApplicationSettingsService settings, IDalBackupManager backupManager, IInfrastructureActivitiesSet activitySet, bool runWithCheck = true)
            : base(backupPath, backupManager)
        {
            _settings = settings;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _runWithCheck = runWithCheck;
            _activitySet = activitySet;
            _installerClass = new InstallerClass();
            if (_runWithCheck)
                _canRestoreActivity = _activitySet.GetCanRestoreBackupActivity(_backupPath, false);
        }

        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            try
            {
                if (_runWithCheck)
                {
                    // The check unpacks and validates the archive; its paths are then reused, so
                    // the archive is not extracted a second time.
                    _canRestoreActivity.Run(progress);
                    // If the check says the backup cannot be restored, the run returns without
                    // restoring anything.
                    if (_canRestoreActivity.CanRestore)
                    {
                        _tmpDir = _canRestoreActivity.TmpDir;
                        _dbPath = _canRestoreActivity.DbPath;
                        _fsPath = _canRestoreActivity.FsPath;
                        _xmlPath = _canRestoreActivity.XmlPath;
                    }
                    else return;
                }
                else
                {
                    // Without a check, a temporary folder is created and the archive is unpacked
                    // into it directly.
                    _tmpDir = CreateTemplateDirectory(progress);
                    UnZipBackUp(progress, _tmpDir, _dbPath, _fsPath, _xmlPath);

                }

                // The info file is read before the database is touched, so a backup newer than the
                // product throws here while the current database is still intact.
                var info = CheckInfoFile(_xmlPath);
                // Any non-empty _params value is appended to the database backup path before the
                // restore.
                RestoreDB(progress, _params.IsNullEmpty() ? _dbPath : _dbPath + _params);
                progress.ReportProgress(Text.Restore_RestoreDbDone);

                // Вызов активности обновления ДБ
                UpdateDb(progress, info);

                // Files are restored only after the database and the possible reinstall, so a
                // database restore failure leaves the file store as it was.
                RestoreFile(progress, _fsPath);

                //Удаляем временные папки и файлы.
                CleanTempFiles(progress, _dbPath, _fsPath, _xmlPath);

                progress.ReportProgress(Text.Restore_Done);
            }
            catch (Exception ex)
            {
                // Temporary files are removed on failure too, and the error is reported instead of
                // rethrown, so callers see it only through progress.
                CleanTempFiles(progress, _dbPath, _fsPath, _xmlPath);
                progress.ReportError(ex);
            }
        }

        /// <summary>
        /// Вызов активности обновления ДБ
        /// </summary>
        private void UpdateDb(IProgressReport progress, BackupInfo backupInfo)
        {
            var pi = new ProductInfo(typeof(BackupActivity).Assembly);
            // A missing version counts as older. For example, a backup without a version, or with
            // one below the assembly's, triggers a reinstall, while an equal version skips this
            // step.
            if (backupInfo.Version == null || backupInfo.Version < pi.Version)
            {
                progress.ReportProgress(string.Format(Text.Restore_UpgradeDb, pi.Version));
                try
                {
                    // Вызов метода установки продукта.
                    string productCode = "{40F2B307-06E7-46E4-8828-2E28CBC63A24}";
                    // Выполняем переустановку приложения в сценарии наката патча базы
                    _installerClass.ReinstallProduct(productCode);
                    progress.ReportProgress(Text.Restore_UpgradeDbDone);
                }
                catch (Exception ex)
                {
                    // A reinstall failure is reported but swallowed, so InnerRun goes on to
                    // restore files even though the database may not have been upgraded.
                    progress.ReportError(ex);
                }
            }
        }

        /// <summary>
        /// Восстановление ДБ
        /// </summary>
        private void RestoreDB(IProgressReport progress, string dbPath)
        {
            var cb = new SqlConnectionStringBuilder(_config.ConnectionString);
            // The password is masked before the connection string is shown. For example,
            // "Password=secret" is reported as "Password=*****".
            if (!string.IsNullOrEmpty(cb.Password))
                cb.Password = "*****";
            progress.ReportProgress(string.Format(Text.Backup_ConnectDb, cb.ToString()));

            // The actual database restore is left to the backup manager; this method only reports
            // which connection is used.
            _backupManager.RestoreFrom(dbPath);
        }

        /// <summary>
        /// Восстановление файлов
        /// </summary>
        private void RestoreFile(IProgressReport progress, string fsPath)
        {
            // A null file archive path skips the whole file-store restore without reporting
            // anything.
            if (fsPath != null)
            {
                progress.ReportProgress(Text.Restore_RestoreFs);

                var dbPath = _settings.GetSetting<string>("inf:DatabaseDirrectoryPath");
                // Each filter entry loses its first character. For example, an entry "xlogs"
                // yields the ignored folder name "logs". An empty entry between semicolons would
                // make Substring(1) throw.
                var exceptions = _config.DirectoryFilter.Split(';').Select(ee => ee.Substring(1)).ToList();

                if (!Directory.Exists(dbPath))
                    Directory.CreateDirectory(dbPath);

                progress.ReportProgress(Text.Restore_ClearFsDirs);
                // Only subdirectories of the database directory are cleared. Files lying directly
                // in it stay, unless the archive overwrites them.
                foreach (string dir in Directory.GetDirectories(dbPath))
                {
                    ClearFolder(dir, exceptions);
                }
                progress.ReportProgress(Text.Restore_ClearFsDirsDone);



                progress.ReportProgress(Text.Restore_UnzipFiles);
                var fz = new FastZip();
                fz.CreateEmptyDirectories = true;
                fz.RestoreDateTimeOnExtract = true;
                // Archive contents overwrite existing files without asking, which is why no
                // confirmation delegate is passed. The final true restores the archived
                // timestamps.
                fz.ExtractZip(fsPath, dbPath, FastZip.Overwrite.Always, null, string.Empty, string.Empty, true);
                progress.ReportProgress(Text.Restore_RestoreFsDone);
            }
        }

        /// <summary>
        /// Проверяем информацию о ДБ.
        /// </summary>
        private BackupInfo CheckInfoFile(string xmlPath)
        {
            var bi = new BackupInfo();
            using (var xr = XmlReader.Create(xmlPath))
            {
                bi.ReadXml(xr);
            }
            var pi = new ProductInfo(typeof(BackupActivity).Assembly);
            // Only a newer backup is rejected; an equal or missing version passes, and UpdateDb
            // then decides on a reinstall.
            if (bi.Version != null && bi.Version > pi.Version)
            {
                throw new Exception(string.Format(Text.Restore_ErrNewerDbVersion, bi.Version, pi.Version));
            }
            return bi;
        }

        /// <summary>
        /// Deletes a directory tree but keeps any subtree whose folder name is in ignoredFolders.
        /// Because the names are checked at every depth, an ignored folder nested inside a cleared
        /// one survives, and any parent that still holds it is kept as well.
        /// </summary>
        protected void ClearFolder(string dir, List<string> ignoredFolders)
        {
            // The folder name is compared exactly using List.Contains, which is case-sensitive. An
            // ignored folder passed in at the top level is left entirely untouched.
            if (ignoredFolders.Contains(Path.GetFileName(dir)))
                return;

            foreach (string d in Directory.GetDirectories(dir))
            {
                ClearFolder(d, ignoredFolders);
            }
            foreach (string f in Directory.GetFiles(dir))
                File.Delete(f);
            // A directory is removed only when nothing remains in it, which is what keeps parents
            // of surviving ignored folders.
            if (!Directory.EnumerateFileSystemEntries(dir).Any())
                Directory.Delete(dir);
        }
    }
}
