/*
 * Stores and opens one data file named kladr.dat in the directory given by the
 * "inf:KladrDirectoryPath" setting. GetKladr throws in demo mode or when the file is absent, and
 * otherwise opens the file through Kladr.Create with abbreviation caching. SetKladr creates the
 * directory if needed and then copies an incoming stream into that file.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using TORDALOR.Repository.KLADR;

namespace LANBEREL.Infrastructure.DAL.Services
{
	/// <summary>
	/// Репозиторий КЛАДРА
	/// </summary>
	public class KladrRepository : IKladrRepository
	{
		private IApplicationSettingsService _settingsService;
        private Repository.IVariableResources _variableResource;

        public KladrRepository(IApplicationSettingsService settingsService, Repository.IVariableResources variableResource)
		{
            _variableResource = variableResource;
			_settingsService = settingsService;
		}


		public IKladr GetKladr()
		{
			var kladrFileName = Path.Combine(_settingsService.GetSetting<string>("inf:KladrDirectoryPath"), "kladr.dat");

            if (_variableResource.IsDemoMode)
            {
                throw new KladrNotAvailableException();
            }

			if (!File.Exists(kladrFileName))
			{
				throw new FileNotFoundException();
			}

			return Kladr.Create(kladrFileName, KladrOptions.ChacheAbbreviations);
		}

		public void SetKladr(Stream fileStream)
		{
			var kladrDir = _settingsService.GetSetting<string>("inf:KladrDirectoryPath");

			if (!Directory.Exists(kladrDir))
			{
				Directory.CreateDirectory(kladrDir);
			}

			// File.Create truncates any existing kladr.dat, so an upload fully replaces the
			// previous contents. This method does not dispose fileStream; closing it is left to
			// the caller.
			using (var kladrFile = File.Create(Path.Combine(kladrDir, "kladr.dat")))
			{
				var buffer = new byte[1000];
				StreamUtils.Copy(fileStream, kladrFile, buffer);
			}
		}
	}
}
