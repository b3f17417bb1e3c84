/*
 * Runs the external Check.exe from a configured folder against one file and has it write its
 * protocols into a fresh temporary directory. It then reads the error and warning counts from the
 * XML protocol and takes the path of the HTML protocol. Check copies these onto an IPFRCheckable
 * object, while CheckByPath returns them. Both entry points go through one static lock, so at most
 * one check runs at a time across all instances.
 */
using System;
using System.Diagnostics;
using System.IO;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
	public class CheckXmlPfr : Win32DllUser, IChecker
	{
		private const string HtmlReportType = "HTML";
		private const string XmlReportType = "XML";

		private const string CheckPfrExecutableName = "Check.exe";

		private readonly string _checkXmlPfrPath;

		public CheckXmlPfr(string checkXmlPfrPath)
		{
			_checkXmlPfrPath = checkXmlPfrPath;
		}

		private void DoCheck(IPFRCheckable checkingObject)
		{
			var result = DoCheck(checkingObject.FilePath);
			// A null result comes from a timeout or a missing XML protocol, and it leaves the
			// object's PFR counts and log path as they were.
			if (result != null)
			{
				checkingObject.PFRWarningNumber = result.WarningsCount;
				checkingObject.PFRErrorNumber = result.ErrorsCount;
				checkingObject.PFRLogPath = result.HtmlLogFileName;				
			}
		}

		private CheckPfrResult DoCheck(string filePath)
		{
			var tempDirectory = new CheckPfrTempDirectory();

			CheckPfrResult result = null;

			var checkPath = Path.Combine(_checkXmlPfrPath, CheckPfrExecutableName);

			// Both paths are quoted so that spaces in them do not split the arguments.
			var commandLineArgs =
				String.Format("\"{0}\" \"{1}\"", filePath, tempDirectory.Path);

			var process = Process.Start(checkPath, commandLineArgs);
			process.EnableRaisingEvents = true;
			// ждем 10 секунд
			if (!process.WaitForExit(10000))
			{
				// Kill throws InvalidOperationException when the process has exited in the
				// meantime, and that case is ignored.
				try
				{
					process.Kill();
					process.WaitForExit();
				}
				catch (InvalidOperationException)
				{
				}
				return null;
			}
			// If the checker is still running after 10000 ms it is stopped and no protocols are read.
			var xmlFilePath = tempDirectory.GetFileName(CheckPfrLogType.XML);

			// A result exists only when an XML protocol was found, so an HTML protocol on its own
			// yields null.
			if (!xmlFilePath.IsNullEmptyOrWhiteSpace())
			{
				result = new CheckPfrResult();
				var xmlDoc = new XmlResultPfrParser(xmlFilePath);
				result.WarningsCount = xmlDoc.Warnings;
				result.ErrorsCount = xmlDoc.Errors;
			}

			var htmlLogFilePath = tempDirectory.GetFileName(CheckPfrLogType.HTML);
			if (!htmlLogFilePath.IsNullEmptyOrWhiteSpace() && result != null)
			{
				result.HtmlLogFileName = htmlLogFilePath;
			}

			return result;
		}

		/// <summary>
		/// Static, so every instance shares it and checks are serialized process-wide.
		/// </summary>
		private static readonly object Locker = new object();

		#region Implementation of IChecker

		/// <summary>
		/// Выполняет проверку проверяющего объекта
		/// </summary>
		/// <param name="checkingObject">Проверяющий объект</param>
		public void Check(IPFRCheckable checkingObject)
		{
			lock (Locker)
			{
				DoCheck(checkingObject);
			}
		}

		/// <summary>
		/// Проверяет файл по указанному пути
		/// </summary>
		/// <param name="filePath">Путь к проверяемому файлу</param>
		/// <returns>Результат сверки</returns>
		public CheckPfrResult CheckByPath(string filePath)
		{
			lock (Locker)
			{
				return DoCheck(filePath);
			}
		}

		#endregion Implementation of IChecker
	}

	public class CheckPfrResult
	{
		public int ErrorsCount { get; set; }

		public int WarningsCount { get; set; }

		public string HtmlLogFileName { get; set; }
	}
}
