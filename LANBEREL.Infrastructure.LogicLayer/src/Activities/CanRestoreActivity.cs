/*
 * Checks whether a backup archive can be restored, without restoring it. InnerRun unpacks the
 * archive into the temp directory and reads the info XML, rejecting one specific old application
 * name. It then asks the backup manager about the dump and exposes the outcome through CanRestore,
 * NeedRestoreWithRenameBD and ErrorText. The unpacked paths stay available through DbPath, FsPath,
 * XmlPath and TmpDir when temp cleanup is turned off.
 */
using System;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Bacup;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.LogicLayer.AppConfiguration;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
	/// <summary>
	/// Вызывает проверку версии резервной копии
	/// </summary>
	public class CanRestoreActivity : BaseRestoreActivity, ICanRestoreActivity
	{
		/// <summary>
		/// Нужно ли восстановление с переименованием существующей БД
		/// </summary>
		public Boolean NeedRestoreWithRenameBD { get; private set; }

        public string ErrorText { get; private set; }

		/// <summary>
		/// Возможно ли выполнение восстановления
		/// </summary>
		public Boolean CanRestore { get; private set; }

		public String DbPath
		{
			get { return _dbPath; }
		}

		public String FsPath
		{
			get { return _fsPath; }
		}

		public String XmlPath
		{
			get { return _xmlPath; }
		}

		/// <summary>
		/// When false, the unpacked files stay on disk after the check, so later code can use them
		/// through the path properties.
		/// </summary>
		private bool _cleanTempFiles;

        public CanRestoreActivity(string backupPath, IDalBackupManager backupManager, bool cleanTempFiles)
			: base(backupPath, backupManager)
		{
			_cleanTempFiles = cleanTempFiles;
		}

		public string TmpDir
		{
			get
			{
				return _tmpDir;
			}
		}

		protected override void InnerRun(IProgressReport progress)
		{
            // Made outside the try, so a failure here is not turned into CanRestore = false but
            // leaves InnerRun.
            _tmpDir = CreateTemplateDirectory(progress);
			try
			{
                UnZipBackUp(progress, _tmpDir, _dbPath, _fsPath, _xmlPath);

				//проверяем, нужна ли конвертация

				progress.ReportProgress(Text.Restore_CheckDb);

				//проверка настроек БД
				//чтение xml

				var backupInfo = new BackupInfo();

				// Reads the info file that BackupActivity wrote; its Application value is compared
				// with one fixed name, and a match throws.
				using (var reader = XmlReader.Create(_xmlPath))
				{
					backupInfo.ReadXml(reader);
				}

				//схемы версия 2.х несовместимы с версией 3.0

				if (backupInfo.Application == "Фельдъегерь 3.0")
					throw new Exception("Выбранная резервная копия относится к устаревшей версии, восстановление невозможно.");

				// The decision rests on the backup manager's check of the unpacked dump.
				CanRestore = _backupManager.CanRestore(_dbPath, false);

				if (CanRestore)
				{
					// Only ever set to true here, and only when the check passes.
					if (_backupManager.NeedRestoreWithRenameBD)
						NeedRestoreWithRenameBD = true;

					progress.ReportProgress(Text.Restore_CheckDBSuccessful);
				}
				else
				{
					progress.ReportProgress(Text.Restore_CheckDBFail);
				}
			}
			catch (Exception ex)
			{
				// Any failure, including an unknown archive entry or a missing dump, ends as
				// CanRestore false, with its message in ErrorText.
				CanRestore = false;
                ErrorText = ex.Message;
				progress.ReportError(ex);
			}
			finally
			{
				// Cleanup runs on success and on failure alike, but only when the constructor
				// asked for it.
				if (_cleanTempFiles)
                    CleanTempFiles(progress, _dbPath, _fsPath, _xmlPath);
			}
		}
	}
}
