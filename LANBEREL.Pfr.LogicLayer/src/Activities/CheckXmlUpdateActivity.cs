using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using TORDALOR.UpdateServiceProxy.Common;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Checks on the update server whether a newer version of the PFR validation program
    /// (CheckXML, installed in the "pfr:CheckXmlPath" folder) exists, and downloads it into that
    /// folder on request.
    /// </summary>
    public class CheckXmlUpdateActivity : Activity, IPfrCheckXmlUpdateActivity
    {
        private const string ProductName = "CheckXML";

        private readonly UpdateMode _mode;
        private readonly IPfrSettingsService _settingsService;
        private readonly IWcfFactory _wcfFactory;
        private UpdateInfoEx _updateInfo;
        // The server's own description of the update, sent back as it came when the content is
        // asked for: the server's contract knows no UpdateInfoEx.
        private TORDALOR.UpdateServiceProxy.UpdateInfo _serverUpdateInfo;

        public CheckXmlUpdateActivity(UpdateMode mode, IPfrSettingsService settingsService, IWcfFactory wcfFactory)
        {
            _mode = mode;
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
        }

        private string CheckXmlPath
        {
            get { return _settingsService.GetSetting<string>("pfr:CheckXmlPath"); }
        }

        public bool IsExistCheckXml
        {
            get { return Directory.Exists(CheckXmlPath) && File.Exists(LibraryPath); }
        }

        public bool UpdateIsOn
        {
            get { return _settingsService.GetSetting<bool>("pfr:CheckUpDateXml"); }
        }

        /// <summary>
        /// The program's library that the check loads from the folder (<see cref="CheckXMLHelper"/>).
        /// </summary>
        private string LibraryPath
        {
            get { return Path.Combine(CheckXmlPath, CheckXMLHelper.DllName); }
        }

        /// <summary>
        /// Version of the installed program (of its library), or null when none is installed.
        /// </summary>
        public string Version
        {
            get
            {
                if (!IsExistCheckXml)
                {
                    return null;
                }
                return FileVersionInfo.GetVersionInfo(LibraryPath).FileVersion;
            }
        }

        /// <summary>
        /// Returns the update found on the server, or null when the installed version is current.
        /// </summary>
        public UpdateInfoEx Runin(IProgressReport progress)
        {
            System.Version local;
            if (!System.Version.TryParse(Version ?? string.Empty, out local))
            {
                local = new System.Version(0, 0);
            }
            using (var helper = _wcfFactory.CreateUpdateServiceProxy())
            {
                var info = helper.Proxy.GetUpdateInfoRTM(ProductName, local);
                if (info == null || info.Version == null || info.Version <= local)
                {
                    _updateInfo = null;
                }
                else
                {
                    _updateInfo = new UpdateInfoEx { Version = info.Version, FileName = info.FileName, Size = info.Size };
                    _serverUpdateInfo = info;
                }
            }
            return _updateInfo;
        }

        /// <summary>
        /// Downloads the update found by <see cref="Runin"/> into the program folder.
        /// </summary>
        public void Update(IProgressReport progress)
        {
            if (_updateInfo == null && Runin(progress) == null)
            {
                return;
            }
            Directory.CreateDirectory(CheckXmlPath);
            var fileName = Path.Combine(CheckXmlPath, Path.GetFileName(_updateInfo.FileName));
            using (var helper = _wcfFactory.CreateUpdateServiceProxy())
            using (Stream file = File.Create(fileName))
            {
                new LANBEREL.Repository.DTO.ContentReader().ReadContent(
                    file,
                    offset => helper.Proxy.GetUpdateContent(ProductName, _serverUpdateInfo, offset),
                    () => IsHalted);
            }
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (Runin(progress) != null && _mode == UpdateMode.Update)
            {
                Update(progress);
            }
        }
    }
}
