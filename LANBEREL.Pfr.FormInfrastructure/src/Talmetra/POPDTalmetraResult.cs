/*
 * Holds the error and warning counts and the protocol path taken from a directory of
 * reconciliation results. Dispose deletes that directory. The first constructor parses the counts
 * from the directory's XML file with XmlResultPoPdParser, and the second takes them as given. Both
 * leave the path null when the directory is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
	/// <summary>
	/// Результат сверки по поручению Банка ПОПД
	/// </summary>
	public class POPDTalmetraResult : IDisposable
	{
		private readonly string _tempDirWithResults;

		public POPDTalmetraResult(string tempDirWithResults)
		{
			_tempDirWithResults = tempDirWithResults;

			var resultFiles = Directory.GetFiles(tempDirWithResults);
            
            if (resultFiles.Any())
            {
	            // The extension is lower-cased, so ".XML" also matches. With no XML file the
	            // counts stay 0, and with two or more SingleOrDefault throws.
	            var resultXmlFilePath = resultFiles.SingleOrDefault(f => Path.GetExtension(f).ToLower() == ".xml");
	            if (!string.IsNullOrEmpty(resultXmlFilePath))
	            {
		            var xmlDoc = new XmlResultPoPdParser(resultXmlFilePath);
		            WarningsCount = xmlDoc.Warnings;
		            ErrorsCount = xmlDoc.Errors;
	            }

				PathToProtocol = GePathToProtocol(resultFiles);
            }
		}

		public POPDTalmetraResult(string tempDirWithResults, int errorsCount, int warningsCount)
		{
			_tempDirWithResults = tempDirWithResults;
			WarningsCount = warningsCount;
			ErrorsCount = errorsCount;

			var resultFiles = Directory.GetFiles(tempDirWithResults);
			if (resultFiles.Any())
			{
				PathToProtocol = GePathToProtocol(resultFiles);
			}
		}

		public int WarningsCount { get; }

		public int ErrorsCount { get; }

		public string PathToProtocol { get; }

		public void Dispose()
		{
			try
			{
				// The directory is deleted with its contents, and any failure is swallowed so that
				// Dispose never throws.
				Directory.Delete(_tempDirWithResults, true);
			}
			catch (Exception)
			{
			}
		}

		private string GePathToProtocol(IEnumerable<string> protocolFiles)
		{
			var htmlProtocolPath = protocolFiles.SingleOrDefault(f => Path.GetExtension(f).ToLower() == ".html");
            // A single .html file is preferred. Otherwise the first file listed is used, and more
            // than one .html file makes SingleOrDefault throw.
            return string.IsNullOrEmpty(htmlProtocolPath) ? protocolFiles.First() : htmlProtocolPath;
		}
	}
}
