/*
 * Synchronises a directory of tax-form print templates with the update server. InnerRun takes the
 * TaxPrintTemplates lock in a committed infrastructure scope. It stops when there is no available
 * non-archive connection and otherwise calls UpdateTemplates. UpdateTemplates first rebuilds the
 * cache file from the files on disk, then compares the cached entries with the server's list using
 * UpdateExtensionInfoEqualityComparer. It deletes local files the server no longer lists and
 * downloads the server entries missing locally, saving the cache after each download. In CheckOnly
 * mode it only sets UpdatesCount to the number of files it would download. The lock is released in
 * the finally block.
 */
using System;
using System.IO;
using System.Linq;
using TORDALOR.Utility.Misc;
using TORDALOR.UpdateServiceProxy;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.DTO;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class UpdateTemplatesActivity : UpdateActivity
    {
        /// <summary>
        /// 300 seconds, the lifetime passed to GraspLock for the print-templates lock.
        /// </summary>
        public const int TaxPrintTemplatesLockLifetime_Seconds = 5 * 60;
        private IWcfFactory _wcfFactory;
        private IApplicationSettingsService _settingsService;
        /// <summary>
        /// Target folder for downloaded template files.
        /// </summary>
        private string _templatesDir;
        /// <summary>
        /// XML list of local template entries (file name, size, hash). Indexing skips any file with
        /// this name, so the cache can sit inside the templates folder.
        /// </summary>
        private string _cacheFile;
        private IUpdateLockRepository _updateLockRepository;
        private IInfrastructureUoWService _uowInfrastructureService;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;


        public UpdateTemplatesActivity(UpdateMode mode, string templatesDir, string cacheFile, 
            IWcfFactory wcfFactory, IApplicationSettingsService settingsService, 
            IInfrastructureUoWService uowInfrastructureService,
            IUpdateLockRepository updateLockRepository, 
            ITaxUoWService uowService, 
            ITaxDalFacade dalFacade)
            : base(UpdateRequestNames.TaxTemplate.GetStringValueFrom(), mode,
            UpdateActivityGroupName.TaxUpdateTemplates, UpdateRequestNames.TaxTemplate)
        {
            _wcfFactory = wcfFactory;
            _settingsService = settingsService;
            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
            _uowService = uowService;
            _dalFacade = dalFacade;

            _templatesDir = templatesDir;
            _cacheFile = cacheFile;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            IUpdateLock updateLock = null;
            try
            {
                using (var uow1 = _uowInfrastructureService.GetReadWriteScope())
                {
                    if (!_updateLockRepository.GraspLock(TaxPrintTemplatesLockLifetime_Seconds, 
                        UpdateLockType.TaxPrintTemplates, out updateLock))
                    {
                        progress.ReportProgress("В данный момент уже выполняется обновление шаблонов печати ФНС.");
                        Halt();
                        return;
                    }
                    uow1.Commit();
                }
                // A read-only tax scope used only to count connections. With zero available
                // non-archive connections the run ends silently, and the finally block still
                // releases the lock.
                using (_uowService.GetReadonlyScope())
                {
                    var connections = _dalFacade.
                        Repositories.ConnectionRepository.
                        QueryCount(new ConnectionQueryParam { IsAvailable = true, ForArchiveCompany = false});
                    if (connections == 0)
                        return;
                }
                progress.ReportProgress(Text.StartUpdateTemplate);
                // The counter is reset before work begins, and -1 is sent as the display percent
                // before any file is processed.
                UpdatesCount = 0;
                OnDisplayPercent(new PercentRecalcEventArgs(this, -1));

                // Any failure in UpdateTemplates is reported as a plain progress message, and the
                // 100% and completion messages are skipped.
                try
                {
                    UpdateTemplates(progress);
                    progress.ReportProgress(100);
                    progress.ReportProgress(Text.UpdateComplete);
                }
                catch (Exception ex)
                {
                    progress.ReportProgress(ex.Message);
                }
            }
            finally
            {
                if(updateLock != null)
                {
                    using (var uow2 = _uowInfrastructureService.GetReadWriteScope())
                    {
                        _updateLockRepository.ReleaseLock(updateLock);
                        uow2.Commit();
                    }
                }
            }
        }

        private void UpdateTemplates(IProgressReport progress)
        {
            using (var service = _wcfFactory.CreateUpdateServiceProxy())
            {
                // Runs before the proxy is opened and rewrites the cache from the files actually
                // on disk. The comparison below therefore reflects the real directory rather than
                // an older cache.
                InnerRunActivity(progress);

                progress.ReportProgress(string.Format(Text.ConnectingToServer, service.Proxy.Endpoint.Address.Uri.ToString()));
                service.Proxy.Open();

                var remoteUpdateExtensions = service.Proxy.GetUpdateExtensions(UpdateExtensionId.TaxForm);
                    var localUpdateExtensions =
                        UpdateExtensionInfo.LoadXml(_cacheFile, true).ToList();

                    //Удаляем все, что уже не примен
                    var updateExtensionInfoEqualityComparer = new UpdateExtensionInfoEqualityComparer();
                    // Local entries with no match in the server list under the comparer, meaning
                    // files the server no longer provides.
                    var deleting = localUpdateExtensions.Except(remoteUpdateExtensions, updateExtensionInfoEqualityComparer);
                    foreach (var info in deleting)
                    {
                        progress.ReportProgress(string.Format(Text.LegacyTaxFormDeleting, info.FileName));
                        try
                        {
                            // A failed delete is reported and the loop moves on; the entry is
                            // still dropped from the cache below.
                            File.Delete(Path.Combine(_templatesDir, info.FileName));
                        }
                        catch (Exception ex)
                        {
                            progress.ReportError(ex);
                        }
                    }
                    //Здесь при интенсивной работе возможно несоответствие кэша и каталога, но все перезапишется при следующем обновлении
                    localUpdateExtensions = localUpdateExtensions.Except(deleting, updateExtensionInfoEqualityComparer).ToList();
                    // The cache is saved before any download, so removed entries disappear from it
                    // even if a download later fails.
                    UpdateExtensionInfo.SaveXml(_cacheFile, localUpdateExtensions.ToArray());

                    // Server entries without an equal local entry. For example, remote {a, b, c}
                    // and local {a, b} gives [c].
                    var toDownload = remoteUpdateExtensions.Except(localUpdateExtensions, updateExtensionInfoEqualityComparer).ToArray();
                    progress.ReportProgress(string.Format(Text.NewTaxFormsToLoad, toDownload.Length));

                    if (UpdateMode == UpdateMode.CheckOnly)
                    {
                        UpdatesCount = toDownload.Length;
                    }
                    else
                    {
                        progress.ReportProgress(0);
                        // The loop stops early once the activity is halted. Files finished so far
                        // are already recorded in the cache.
                        for (int i = 0; i < toDownload.Length && !IsHalted; i++)
                        {
                            // Percent is (i + 1) / count * 100, truncated; with three files it
                            // reports 33, 66 and then 100.
                            OnDisplayPercent(new PercentRecalcEventArgs(this, ((int)(((i + 1) / (double)toDownload.Length) * 100))));
                            progress.ReportProgress((int)(((i + 1) / (double)toDownload.Length) * 100));
                            progress.ReportProgress(string.Format(Text.TaxFormLoading, toDownload[i].FileName,
                                                                  toDownload[i].FileSize / 1024.0, i + 1,
                                                                  toDownload.Length));
                            // Path.GetFileName drops any folder part of the server's file name, so
                            // every download lands directly in _templatesDir.
                            using (var stream = File.Create(Path.Combine(_templatesDir,Path.GetFileName(toDownload[i].FileName))))
                            {
                                new ContentReader().ReadContent(stream, offset => service.Proxy.GetUpdateExtentsionContent(UpdateExtensionId.TaxForm, toDownload[i], offset));
                            }
                            // An entry with the same FileName (exact, case-sensitive match) is
                            // updated in place; otherwise a new one is appended. Copying size and
                            // hash lets the next run treat this file as current.
                            var extInfo = localUpdateExtensions.FirstOrDefault(p => p.FileName.Equals(toDownload[i].FileName));
                            if (extInfo == null)
                            {
                                extInfo = new UpdateExtensionInfo();
                                localUpdateExtensions.Add(extInfo);
                            }
                            extInfo.FileName = toDownload[i].FileName;
                            extInfo.FileSize = toDownload[i].FileSize;
                            extInfo.FileHash = toDownload[i].FileHash;
                            UpdateExtensionInfo.SaveXml(_cacheFile, localUpdateExtensions.ToArray());
                        }
                    }
                
            }
        }

        #region Activity realisation

        /// <summary>
        /// When the folder is missing, it is created and the cache is left unchanged. Otherwise
        /// every file in the folder except the cache file (name compared case-insensitively) is
        /// indexed and reported, and SaveXml overwrites the cache with this fresh list.
        /// </summary>
        private void InnerRunActivity(IProgressReport progress)
        {
            if (!Directory.Exists(_templatesDir))
            {
                progress.ReportProgress(string.Format(Text.CreatingTaxTemplatesDir, _templatesDir));
                Directory.CreateDirectory(_templatesDir);
                return;
                }
                else
                {
                    progress.ReportProgress(string.Format(Text.TaxTemplatesDirIndexing, _templatesDir));
                    string cacheFileName = Path.GetFileName(_cacheFile);
                    var newItems = UpdateExtensionInfo.CreateMany(_templatesDir, p =>
                        {
                            bool  result = !p.Name.Equals(cacheFileName, StringComparison.OrdinalIgnoreCase);
                            if (result)
                            {
                                progress.ReportProgress(string.Format(Text.FileIndexing,p.Name));
                                }
                            return result;
                        });
                    UpdateExtensionInfo.SaveXml(_cacheFile, newItems);
                    }

                }

            #endregion

    }

}
