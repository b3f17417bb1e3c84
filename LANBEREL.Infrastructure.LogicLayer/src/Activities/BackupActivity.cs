/*
 * Makes a database backup archive while holding a backup lock kept in the database. InnerRun takes
 * the lock in its own committed unit-of-work scope and runs the backup delegate, which is
 * RunBackup by default. It then releases the lock in a second scope in finally. RunBackup fills a
 * temp directory with a database dump, a zip of the database directory and an XML info file, zips
 * those into the backup folder and deletes the parts. After each step it pushes an undo action
 * onto a stack, and if the activity has been halted it replays that stack to remove what it made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Resources.Infrastructure;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Bacup;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.LogicLayer.AppConfiguration;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
	/// <summary>
	/// Вызывает создание резервной копии БД
	/// </summary>
	class BackupActivity : Repository.Activities.Activity
	{
		private IApplicationSettingsService _appSettingsService;
		private IDalBackupManager _backupManager;
		private IInfrastructureDalFacade _dalFacade;
		private IInfrastructureUoWService _uowService;

		/// <summary>
		/// Undo steps pushed by RunBackup after each file or directory is made. RunBackup clears
		/// the stack when it starts, and ExecuteRollbackActions replays it.
		/// </summary>
		private Stack<Action> _rollbackActions;

		/// <summary>
		/// Work done while the backup lock is held: RunBackup, unless the second constructor
		/// supplies another delegate.
		/// </summary>
		private Action<IProgressReport> _createBackupAction;

		/// <summary>
		/// Время жизни захвата блокировки для создания резервной копии (c)
		/// </summary>
		public const int BackupLockLifetime_Seconds = 1200;

		public BackupActivity(
			IApplicationSettingsService appSettingsService,
			IDalBackupManager backupManager,
			IInfrastructureDalFacade dalFacade,
			IInfrastructureUoWService uowService)
		{
			_appSettingsService = appSettingsService;
			_backupManager = backupManager;
			_dalFacade = dalFacade;
			_uowService = uowService;

			_createBackupAction = RunBackup;
			_rollbackActions = new Stack<Action>();
		}

		public BackupActivity(
			IApplicationSettingsService appSettingsService,
			IDalBackupManager backupManager,
			IInfrastructureDalFacade dalFacade,
			IInfrastructureUoWService uowService,
			Action<IProgressReport> createBackupAction)
			: this(appSettingsService, backupManager, dalFacade, uowService)
		{
			// Replaces RunBackup as the locked work; the lock handling in InnerRun stays the same,
			// but _rollbackActions then stays empty unless something else fills it.
			_createBackupAction = createBackupAction;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			IBackupLock backupLock = null;

			var backupLockRepo = _dalFacade.Repositories.BackupLockRepository;

			try
			{
				// The lock is taken and committed in a scope of its own, before the long backup
				// starts; its lifetime is BackupLockLifetime_Seconds, 1200 s, which is 20 minutes.
				using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
				{
					if (backupLockRepo.GraspLock(BackupLockLifetime_Seconds, out backupLock))
						scope.Commit();
					else
					{
						// Lock not granted: report, halt and return; finally still runs but
						// releases nothing unless GraspLock set backupLock.
						progress.ReportProgress("В данный момент уже выполняется резервное копирование.");
						Halt();
						return;
					}
				}

				_createBackupAction(progress);
			}
			catch (System.Threading.ThreadAbortException)
			{
				// The runtime raises ThreadAbortException again at the end of this catch, so
				// returning only skips ReportError; finally still runs.
				return;
			}
			catch (Exception ex)
			{
				// Other failures are reported through progress and not rethrown to the caller.
				progress.ReportError(ex);
			}
			finally
			{
				// Release happens in a new committed scope, on success, failure or halt alike,
				// whenever a lock object was obtained.
				if (backupLock.IsNotNull())
				{
					using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
					{
						backupLockRepo.ReleaseLock(backupLock);
						scope.Commit();
					}
				}
				// Undo actions can already have run inside RunBackup; each is guarded by an Exists
				// check, so running them again here removes nothing twice.
				if (IsHalted)
				{
					ExecuteRollbackActions();
				}
			}

		}

		private void RunBackup(IProgressReport progress)
		{
			_rollbackActions.Clear();

			var backupPath = _appSettingsService.GetSetting<String>("inf:BackupPath");

			if (string.IsNullOrEmpty(backupPath))
			{

				// A missing backup folder setting halts the run; the finally in InnerRun then
				// replays a stack that was just cleared and is empty.
				IsHalted = true;
				progress.ReportError(new Exception(Text.BackupsDirNotSet));
				return;
			}

			if (!Directory.Exists(backupPath))
				Directory.CreateDirectory(backupPath);

			var dbPath = _appSettingsService.GetSetting<String>("inf:DatabaseDirrectoryPath");

			var backupConfig = BackupConfigurationSection.Current;

			if (IsHalted) return;

			//создание временной директории

			progress.ReportProgress(Text.Backup_CreateTempDir);

			// The temp directory has a fixed name and is wiped first, because the final archive
			// takes every top-level file in it, so leftovers from an earlier run would end up in
			// the backup.
			var tmpDir = Path.Combine(Path.GetTempPath(), backupConfig.BackupTempDirName);

			if (Directory.Exists(tmpDir))
			Directory.Delete(tmpDir, true);

			Directory.CreateDirectory(tmpDir);

			FileSystem.SetAnyoneAccess(tmpDir);

			progress.ReportProgress(string.Format(Text.Backup_CreateTempDirDone, tmpDir));

			// Pushed first, so it runs last in a rollback, after the files inside the directory
			// are gone.
			_rollbackActions.Push(() =>
			{
				if(Directory.Exists(tmpDir))
					Directory.Delete(tmpDir, true);
			});

			if (IsHalted)
			{
				ExecuteRollbackActions();
				return;
			}

			//создание резервной копии БД

			var dbBackupPath = Path.Combine(tmpDir, backupConfig.BackupDbFileName);

			_backupManager.BackupTo(dbBackupPath);

			progress.ReportProgress(string.Format(Text.Backup_CreateDbBackupDone, dbBackupPath));

			_rollbackActions.Push(() =>
			{
				if (File.Exists(dbBackupPath))
					File.Delete(dbBackupPath);
			});

			if (IsHalted)
			{
				ExecuteRollbackActions();
				return;
			}

			//создание резервной копии файловой системы

			var fsZipper = new FastZip();

			var fsZipPath = Path.Combine(tmpDir, backupConfig.BackupFsFileName);

			// The file-system zip is made only when the database directory exists, but its undo
			// action is pushed in both cases; the File.Exists guard covers the case where no zip
			// was written.
			if (Directory.Exists(dbPath))
			{
				progress.ReportProgress(Text.Backup_CreateFsBackup);

				try
				{
					using (var fileStream = File.OpenWrite(fsZipPath))
					{
						fsZipper.CreateEmptyDirectories = true;
						// Recursive, keeps empty directories, and the configured DirectoryFilter
						// decides which subdirectories go in.
						fsZipper.CreateZip(fileStream, dbPath, true, String.Empty, backupConfig.DirectoryFilter);
					}

					progress.ReportProgress(string.Format(Text.Backup_CreateFsBackupDone, fsZipPath));
				}
				catch (Exception)
				{
					// A failure is swallowed only if the activity was halted meanwhile, so that
					// the IsHalted check below rolls back; otherwise it reaches the catch in
					// InnerRun.
					if (!IsHalted)
						throw;
				}
			}

			_rollbackActions.Push(() =>
			{
				if (File.Exists(fsZipPath))
					File.Delete(fsZipPath);
			});

			if (IsHalted)
			{
				ExecuteRollbackActions();
				return;
			}
			//создание информационного файла

			progress.ReportProgress(Text.Backup_CreateInfoFile);

			var xmlPath = Path.Combine(tmpDir, backupConfig.BackupInfoFileName);

            // The info file records the name and version read from this assembly, which
            // CanRestoreActivity later reads back.
            var productInfo = new ProductInfo(typeof(BackupActivity).Assembly);

			var backupInfo = new BackupInfo(productInfo.Name, productInfo.Version);

			using (var writer = XmlWriter.Create(xmlPath))
			{
				backupInfo.WriteXml(writer);
			}

			progress.ReportProgress(string.Format(Text.Backup_CreateInfoFileDone, xmlPath));

			_rollbackActions.Push(() =>
			{
				if (File.Exists(xmlPath))
					File.Delete(xmlPath);
			});

			if (IsHalted)
			{
				ExecuteRollbackActions();
				return;
			}

			//архивация

			progress.ReportProgress(Text.Backup_ZipBackup);
			
			string backupFilePath;

			// Проверить замену резервной копии
			if (_appSettingsService.GetSetting<Boolean>("inf:IsRewriteBackup"))
				backupFilePath = Path.Combine(backupPath, backupConfig.BackupFileName);
			else
				backupFilePath = Path.Combine(backupPath, backupConfig.NewBackupFileName);

			// Not recursive: only the top-level files of tmpDir go into the archive, that is the
			// dump, the file-system zip and the info file.
			fsZipper.CreateZip(backupFilePath, tmpDir, false, String.Empty, String.Empty);

			_rollbackActions.Push(() =>
			{
				if (File.Exists(backupFilePath))
					File.Delete(backupFilePath);
			});

			if (IsHalted)
			{
				ExecuteRollbackActions();
				return;
			}

			//очистка

			progress.ReportProgress(Text.Backup_Cleanup);

			// File.Delete does nothing for a missing file, so a run without a file-system zip
			// still finishes; tmpDir itself is left in place.
			File.Delete(dbBackupPath);
			File.Delete(fsZipPath);
			File.Delete(xmlPath);

			progress.ReportProgress(string.Format(Text.Backup_Done, backupFilePath));
		}

		/// <summary>
		/// Stack enumeration yields the newest item first, so a full rollback deletes the archive,
		/// then the info file, the file-system zip and the dump, and last the temp directory; the
		/// stack itself is not emptied.
		/// </summary>
		private void ExecuteRollbackActions()
		{
			foreach (var action in _rollbackActions)
				action();
		}
	}
}
