/*
 * Shared groundwork for restore activities. The constructor splits the given backup path from an
 * optional '?' suffix. The helpers make a fresh temp directory, unpack a backup archive into it
 * and later delete the unpacked files. UnZipBackUp fills the protected _xmlPath, _dbPath and
 * _fsPath fields, which derived classes read and hand back to CleanTempFiles. These fields start
 * as null and stay null for any part missing from the archive.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Bacup;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.LogicLayer.AppConfiguration;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
	public abstract class BaseRestoreActivity : Repository.Activities.Activity
	{
        /// <summary>
        /// Holds the text after the first '?' of the given path, with the '?' kept in front; empty
        /// when the path has none.
        /// </summary>
        protected string _params = string.Empty;
		protected BackupConfigurationSection _config;
		protected string _backupPath;

		protected IDalBackupManager _backupManager;

        protected string _dbPath;
		protected string _fsPath;
		protected string _xmlPath;

		protected string _tmpDir;

		protected abstract override void InnerRun(IProgressReport progress);
		
		public BaseRestoreActivity(string backupPath, IDalBackupManager backupManager)
		{
			_config = BackupConfigurationSection.Current;
            _backupManager = backupManager;


            // Example: "D:\b\copy.zip?x=1" gives _backupPath "D:\b\copy.zip" and _params "?x=1";
            // with "a?b?c", only "?b" is kept.
            if (backupPath.Contains('?'))
            {
                _backupPath = backupPath.Split('?').FirstOrDefault();
                _params = "?" + backupPath.Split('?').ElementAt(1); 
            }
            else
            {
                _backupPath = backupPath;
            }
            
			_dbPath = null;
			_fsPath = null;
			_xmlPath = null;
		}

		protected string CreateTemplateDirectory(IProgressReport progress)
		{
			//создание временной директории

			progress.ReportProgress(Text.Backup_CreateTempDir);

			// Uses the same fixed temp directory name as BackupActivity, and wipes it first so
			// that only files from this archive end up there.
			var tmpDir = Path.Combine(Path.GetTempPath(), _config.BackupTempDirName);

			if (Directory.Exists(tmpDir))
			Directory.Delete(tmpDir, true);

			Directory.CreateDirectory(tmpDir);

			Utility.IO.FileSystem.SetAnyoneAccess(tmpDir);

			progress.ReportProgress(string.Format(Text.Backup_CreateTempDirDone, tmpDir));

			return tmpDir;
		}

		protected void UnZipBackUp(IProgressReport progress, String tmpDir, string dbPath, string fsPath, string xmlPath)
		{
			//распаковка копии
			progress.ReportProgress(Text.Restore_UnzipBackup);

			// Walks the archive entries in order and skips directory entries; each file entry is
			// checked and then written out.
			using (var unzipper = new ZipInputStream(File.OpenRead(_backupPath)))
			{
				ZipEntry entry;

				while ((entry = unzipper.GetNextEntry()) != null)
				{
					if (!entry.IsDirectory)
					{
						// Only the three names set in the configuration are accepted, and any
						// other file in the archive aborts the restore with an error.
						if (entry.Name == _config.BackupInfoFileName)
							_xmlPath = Path.Combine(tmpDir, entry.Name);
						else if (entry.Name == _config.BackupDbFileName)
							_dbPath = Path.Combine(tmpDir, entry.Name);
						else if (entry.Name == _config.BackupFsFileName)
							_fsPath = Path.Combine(tmpDir, entry.Name);
						else
							throw new Exception(string.Format(Text.Restore_ErrUnknownBackupFile, entry.Name));

						progress.ReportProgress(string.Format(Text.Restore_UnzipBackupFile, entry.Name));

						// Entries are written straight into tmpDir under their entry names, so the
						// archive is expected to be flat, as BackupActivity makes it.
						using (Stream stream = File.Create(Path.Combine(tmpDir, entry.Name)))
							unzipper.StreamCopyTo(stream);
					}
				}
			}

			// The info file and the database dump are required; a missing file-system zip only
			// produces a warning.
			if (_xmlPath == null)
				throw new Exception(Text.Restore_ErrNoInfoFile);

			if (_dbPath == null)
				throw new Exception(Text.Restore_ErrNoDbFile);

			if (_fsPath == null)
				progress.ReportProgress(Text.Restore_WarnNoFsFile);
		}

		protected void CleanTempFiles(IProgressReport progress, String dbPath, String fsPath, String xmlPath)
		{
			//очистка

			progress.ReportProgress(Text.Backup_Cleanup);

			// Each file is deleted only if unpacking recorded it.
			if (_dbPath != null)
				File.Delete(dbPath);

			if (fsPath != null)
				File.Delete(fsPath);

			if (_xmlPath != null)
				File.Delete(xmlPath);
		}
	}
}
