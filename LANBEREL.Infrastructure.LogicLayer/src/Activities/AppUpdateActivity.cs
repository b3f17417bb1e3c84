/*
 * Checks the update service for a newer application build and, in update mode, downloads and
 * launches it. InnerRun refuses to run without an RTM version. It then takes an Application update
 * lock, dispatches to check or update mode, and logs and rethrows any error while always releasing
 * the lock in finally. Check mode fetches the update info, refreshes the stored critical version,
 * and raises a tray notification when the server version is newer. Update mode downloads the
 * package next to the database directory, resuming a partial file, then starts the installer,
 * releases the lock itself and exits the process.
 */
using System;
using System.ServiceModel;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using TORDALOR.UpdateServiceProxy;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using TORDALOR.Utility.Misc;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Reflection;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    class AppUpdateActivity : UpdateActivity, IAppUpdateActivity
    {
        public UpdateInfo UpdateInfo { get; private set; }

        public bool NeedUpdate
        {
            get
            {
                if (UpdateInfo == null || UpdateInfo.Version.Equals(new Version(0, 0, 0, 0)))
                    return false;
                return _productInfo.Version < UpdateInfo.Version;
            }
        }

        private IApplicationSettingsService _settingsService;
        private IWcfFactory _wcfFactory;
        private TORDALOR.Utility.Misc.ProductInfo _productInfo;
        private bool _useForceAppReboot;
        private IUpdateLock _updateLock;
        private INotifyIconBuilderFactory _notifierFactory;
        private Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;
        private readonly LANBEREL.Infrastructure.DAL.IUpdateLockRepository _updateLockRepository;
        private readonly IInfrastructureUoWService _uowService;

        public AppUpdateActivity(UpdateMode updateMode,
                                 IWcfFactory wcfFactory,
                                 IApplicationSettingsService settingsService,
                                 bool useForceAppReboot,
                                 INotifyIconBuilderFactory notifierFactory,
                                 Microsoft.Practices.Prism.Logging.ILoggerFacade logger,
                                 LANBEREL.Infrastructure.DAL.IUpdateLockRepository updateLockRepository,
                                 IInfrastructureUoWService uowService,
                                 TORDALOR.Utility.Misc.ProductInfo productInfo)
            : base(StringValueAttribute.GetStringValueFrom(UpdateRequestNames.AppUpdate), updateMode, UpdateActivityGroupName.Application, UpdateRequestNames.AppUpdate)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _useForceAppReboot = useForceAppReboot;
            _productInfo = productInfo;
            _notifierFactory = notifierFactory;
            _logger = logger;
            _uowService = uowService;
            _updateLockRepository = updateLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_productInfo.RTMVersion == null)
            {
                progress.ReportError(new Exception(LANBEREL.Resources.Common.Text.ErrorRTMVersionNull));
                return;
            }

            // Cleared so that finally cannot release a lock left over from an earlier run of the
            // same instance.
            _updateLock = null;

            try
            {
                #region Блокировка на обновление

                //Пытаемся установить блокировку на обновление ПО
                using (var scope = _uowService.GetReadWriteScope())
                {
                    if (_updateLockRepository.GraspLock(600, UpdateLockType.Application,  out _updateLock))
                    {
                        scope.Commit();
                    }
                    else
                    {
                        // A failed grasp means another update is in progress; the activity halts
                        // without touching the server.
                        progress.ReportProgress("В данный момент уже выполняется обновление ПО.");
                        Halt();
                        return;
                    }
                }
                #endregion

                if (UpdateMode == UpdateMode.CheckOnly)
                    RunInCheckMode(progress);
                else
                    RunInUpdateMode(progress);
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(),Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                // Unlike the analytics activity, the error propagates to the caller after logging;
                // finally still runs first.
                throw;
            }
            finally
            {
                #region Снятие блокировки на обновление
            
                    if (_updateLock != null)
                    {
                        using (var scope = _uowService.GetReadWriteScope())
                        {
                            _updateLockRepository.ReleaseLock(_updateLock);
                            scope.Commit();
                        }
                    }
                #endregion
            }
        }

        private void RunInCheckMode(IProgressReport progress)
        {
            progress.ReportProgress(Text.AppUpdateStarted);
            using (var updateServiceProxyHelper = _wcfFactory.CreateUpdateServiceProxy())
            {
                progress.ReportProgress(string.Format(Text.ConnectingUpdatesServer, updateServiceProxyHelper.Proxy.Endpoint.Address));
                updateServiceProxyHelper.Proxy.Open();
                progress.ReportProgress(Text.AppUpdateQuery);
                System.Diagnostics.Trace.WriteLine(string.Format("SPS.Infrastructure.Module: [AppUpdateActivity] | [RunInCheckMode] - [productInfo.NameVersion] = {0}; [productInfo.RTMVersion] = {1}.",
                    _productInfo.NameVersion,
                    null == _productInfo.RTMVersion ? "" : _productInfo.RTMVersion.ToString()));
                UpdateInfo = updateServiceProxyHelper.Proxy.GetUpdateInfoRTM("SPS.Client4", _productInfo.RTMVersion);
                string criticalVersion = _settingsService.GetSetting<string>("inf:CriticalVersion");
                // The server's critical version is fetched only when none is stored or the stored
                // one is below the running version. For example, stored 4.0 with running 4.1 is
                // refetched, while stored 5.0 is kept. A malformed stored string makes the Version
                // constructor throw outside the inner try.
                if (string.IsNullOrEmpty(criticalVersion) || new Version(criticalVersion) < _productInfo.Version)
                {
                    try
                    {
                        criticalVersion = updateServiceProxyHelper.Proxy.GetCriticalVersion("SPS.Client4.CriticalVersion");
                        _settingsService.SaveSetting<string>("inf:CriticalVersion", criticalVersion);
                    }
                    catch(Exception)
                    {
                        // Returning here skips the version comparison, so UpdatesCount is
                        // unchanged and no notification is shown.
                        progress.ReportError(new Exception(Text.ErrorGetCriticalVersionFromServer));
                        return;
                    }
                }
                progress.ReportProgress(string.Format(Text.AppUpdateServerAppVersion, UpdateInfo.Version, updateServiceProxyHelper.Proxy.Endpoint.Address));
                // Equal or newer local versions reset the count to zero; otherwise the count grows
                // by one per run of this instance.
                if (_productInfo.Version >= UpdateInfo.Version)
                {
                    progress.ReportProgress(Text.AppUpdateUpdateNotNedeed);
                    UpdatesCount = 0;
                }
                else
                {
                    UpdatesCount++;
                    _notifierFactory.CreateNotifyBuilder().Status(NotifyIconStatus.Update).Message(Text.AppUpdate_HasNew).Notify();
                }
            }
            progress.ReportProgress(Text.AppUpdateCompleted);
        }

        private void RunInUpdateMode(IProgressReport progress)
        {
            progress.ReportProgress(Text.AppUpdateDownloadStarted);
            using (var updateServiceProxyHelper = _wcfFactory.CreateUpdateServiceProxy())
            {
                progress.ReportProgress(string.Format(Text.ConnectingUpdatesServer, updateServiceProxyHelper.Proxy.Endpoint.Address));
                updateServiceProxyHelper.Proxy.Open();
                progress.ReportProgress(Text.AppUpdateQuery);
                System.Diagnostics.Trace.WriteLine(string.Format("SPS.Infrastructure.Module: [AppUpdateActivity] | [RunInCheckMode] - [productInfo.NameVersion] = {0}; [productInfo.RTMVersion] = {1}.",
                    _productInfo.NameVersion,
                    null == _productInfo.RTMVersion ? "" : _productInfo.RTMVersion.ToString()));
                UpdateInfo = updateServiceProxyHelper.Proxy.GetUpdateInfoRTM("SPS.Client4", _productInfo.RTMVersion);
                // Update mode does not consult the critical version and stops when the local build
                // is already current.
                if (_productInfo.Version >= UpdateInfo.Version)
                {
                    progress.ReportProgress(Text.AppUpdateUpdateNotNedeed);
                    return;
                }
                progress.ReportProgress(string.Format(Text.AppUpdateServerAppVersion, UpdateInfo.Version, updateServiceProxyHelper.Proxy.Endpoint.Address));
                // The Updates folder is a sibling of the database directory: a database path of
                // C:\Data\Db gives C:\Data\Updates. CreateDirectory does nothing when the folder
                // exists.
                var dirName = System.IO.Path.Combine(System.IO.Directory.GetParent(_settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath")).FullName, "Updates");
                System.IO.Directory.CreateDirectory(dirName);
                string fileName = string.Empty;
                string extension = System.IO.Path.GetExtension(UpdateInfo.FileName) ?? string.Empty;
                if (extension.Equals(".msp"))
                {
                    fileName = System.IO.Path.Combine(dirName, UpdateInfo.FileName);
                }
                else
                {
                    fileName = System.IO.Path.Combine(dirName, string.Format("Update_{0}.exe", UpdateInfo.Version));
                }
                bool alreadyDownloaded = false;
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                    // Completeness is judged only by the byte count matching UpdateInfo.Size.
                    alreadyDownloaded = fileInfo.Length == UpdateInfo.Size;
                }
                progress.ReportProgress(string.Format(Text.AppUpdateUpdateSaveIn, UpdateInfo.Size / 1024d, fileName));
                if (!alreadyDownloaded)
                {
                    if (IsHalted)
                        return;
                    progress.ReportProgress(Text.AppUpdateDownloading);
                    using (System.IO.Stream updateFile = System.IO.File.Open(fileName, System.IO.FileMode.OpenOrCreate))
                    {
                        // A partial download is resumed; a file longer than the update is not
                        // this update, so it is cleared first.
                        if (updateFile.Length > UpdateInfo.Size)
                            updateFile.SetLength(0);
                        new LANBEREL.Repository.DTO.ContentReader().ReadContent(
                            updateFile,
                            offset =>
                            {
                                // Each request asks the server for the chunk starting at the given
                                // offset. For example, offset 0 with a 1 MB chunk and 3 MB
                                // remaining gives 1 MB read out of 4 MB, which is 25 percent.
                                var chunk = updateServiceProxyHelper.Proxy.GetUpdateContent("SPS.Client4", UpdateInfo, offset);
                                long readed = offset + chunk.Content.Length;
                                double totalLength = chunk.RemainingBytesCount + readed;
                                // readed is a long and totalLength a double, so the division is
                                // floating-point before truncation to int.
                                int percent = (int)(readed / totalLength * 100d);
                                OnDisplayPercent(new PercentRecalcEventArgs(this, percent));
                                progress.ReportProgress(percent);
                                return chunk;
                            },
                            () => IsHalted);
                    }
                    progress.ReportProgress(Text.AppUpdateDownloadedRun);
                }
                // After a three-second pause the halt flag is checked again, so a halt during the
                // wait prevents the installer from starting.
                System.Threading.Thread.Sleep(3000);
                if (IsHalted)
                    return;
                // The launch depends on the server file name's extension: only .exe and .msp
                // packages are started. Any other package is downloaded, but the process still
                // exits.
                if (extension.Equals(".exe"))
                {
                    // The quoted part of the arguments holds Windows Installer options: basic UI
                    // without a cancel button (/qb!), a verbose log in TEMP, and reboot
                    // suppression.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = fileName,
                        Arguments = "/S /V\"/qb! /L*v \"" + System.Environment.GetEnvironmentVariable("TEMP") + "\\SPS.Client4.log\" REBOOT=ReallySuppress LAUNCHAPP=1\"",
                        UseShellExecute = false
                    });
                }
                else if (extension.Equals(".msp"))
                {
                    var start = new System.Diagnostics.ProcessStartInfo();
                    start.FileName = "msiexec.exe";
                    // A patch is applied through msiexec /p with the same UI, logging and reboot
                    // options as the executable package.
                    start.Arguments = "/p \"" + fileName + "\" /qb! /L*v \"" + System.Environment.GetEnvironmentVariable("TEMP") + "\\SPS.Client4.log\" REBOOT=ReallySuppress LAUNCHAPP=1";
                    start.UseShellExecute = false;
                    System.Diagnostics.Process.Start(start);
                }
                
                #region Снятие блокировки обновления
            
                // The lock is released here explicitly because Environment.Exit below ends the
                // process.
                if (_updateLock != null)
                {
                    using (var scope = _uowService.GetReadWriteScope())
                    {
                        _updateLockRepository.ReleaseLock(_updateLock);
                        scope.Commit();
                    }
                }
                #endregion

                // Nothing after this call runs; the process terminates right after starting the
                // installer.
                System.Environment.Exit(System.Environment.ExitCode);
            }
        }
    }
}
