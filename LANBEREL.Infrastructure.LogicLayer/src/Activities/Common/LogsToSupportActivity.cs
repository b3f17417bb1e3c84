/*
 * Archives log files for a range of days into a fixed temporary folder so the archive can be sent
 * to support. InnerRun recreates the staging folder. If the log directory exists, it zips matching
 * files recursively with SharpZipLib's FastZip, using the regular-expression filter built by
 * CreateZipFileFilter. LogsZipInfo then points at the archive path even when no archive was
 * written. Errors are reported to the progress object instead of being thrown.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Activities.Common
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	
	using ICSharpCode.SharpZipLib.Zip;
	
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Repository.ProgressReport;
	using LANBEREL.Infrastructure.Interface.Utility;

	/// <summary>
	/// Компонент, обеспечивающий архивацию логов в тесповую. Затем архив можно отправить в техническую поддержку. 
	/// </summary>
	internal class LogsToSupportActivity : Activity, Interface.ILogsToSupportActivity
    {
		private string _pathToLogs;

		/// <summary>
		/// Дата начала архивации
		/// </summary>
		private DateTime _beginLog;

		/// <summary>
		/// Дата окончания архивации
		/// </summary>
		private DateTime _endLog;

		public LogsToSupportActivity(DateTime beginLog, DateTime endLog, string pathToLogs)
		{
			this._beginLog = beginLog;
			this._endLog = endLog;
			this._pathToLogs = pathToLogs;
		}

		public FileInfo LogsZipInfo { get; set; }

		/// <summary>
		/// Выполение действия по архивации
		/// </summary>
		/// <param name="progress">Объект для отчета о ходе выполнения</param>
		protected override void InnerRun(IProgressReport progress)
		{
			try
			{
				// The staging folder sits under the user's temp path and is deleted together with
				// its contents first, so an archive from an earlier run never stays behind.
				string stageFolder = Path.Combine(Path.GetTempPath(), "sps-tmp~backuplog");
				if (Directory.Exists(stageFolder))
				{
					Directory.Delete(stageFolder, true);
				}

				Directory.CreateDirectory(stageFolder);

				var fz = new FastZip();
				string zipPath = Path.Combine(stageFolder, "Logs.zip");

				//архивируем логи
				if (Directory.Exists(this._pathToLogs))
				{
					progress.ReportProgress("Добавление логов в архив...");

					fz.CreateEmptyDirectories = true;
					// The true argument makes the archive recurse into subfolders. The filter is a
					// semicolon-separated list of regular expressions matched against file names.
					fz.CreateZip(zipPath, this._pathToLogs, true, this.CreateZipFileFilter());

					progress.ReportProgress("Добавление логов в архив успешно завершено");
				}

				// Set even when the log directory was missing, in which case no file exists at
				// this path.
				this.LogsZipInfo = new FileInfo(zipPath);
			}
			catch (Exception e)
			{
				progress.ReportError(e);
			}
		}

		/// <summary>
		/// Формирует строку фильтра для исключения дат
		/// </summary>
		/// <returns>Строка исключения дат</returns>
		private string CreateZipFileFilter()
		{
			// Adds one "<day>\.log$;" pattern for each day from _beginLog to _endLog inclusive, so
			// a three-day range gives three patterns. If the start is later than the end, the loop
			// never runs and the filter stays empty.
			DateTime functionDate = this._beginLog;
			string filter = "";
			
			//собираем фильтр с интервалом дат
			while (functionDate <= this._endLog)
			{
				filter = filter + functionDate.ToString("yyyy.MM.dd") + "\\.log$;";
				functionDate = functionDate.AddDays(1);
			}

			//если интервал до сегодня, понимаем, что файл лога может содержать номер в скобках, поэтому добавляем в фильтр номер
			if (this._endLog.ToShortDateString() == DateTime.Today.ToShortDateString())
			{
				var infos = new DirectoryInfo(this._pathToLogs).GetFileSystemInfos("*" + DateTime.Now.ToString("yyyy.MM.dd") + "*").ToList();
				var name = infos.OrderBy(x => x.CreationTime).ToList().Last().Name;

				var number = Regex.Match(name, @"\[\d*\]").Value.Trim('[', ']');
				if (number.Length > 0)
				{
					filter = filter + "-" + number;
				}
			}

			return filter;
		}
	}
}
