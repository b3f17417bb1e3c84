/*
 * When auto import is switched on, takes every file in the configured import folder, runs the
 * common import on them without user interaction, then deletes the files that imported and moves
 * the rest into an Error subfolder. The settings service supplies the switch and the folder path,
 * and the activities set builds the import activity. The import must finish running before
 * SuccessImportedFiles is read, because both cleanup passes depend on it. Per-file cleanup
 * failures go to the logger and the progress report.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Intreface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    class BackgroundImportActivity : Activity
    {
        protected IApplicationSettingsService _settingsService;
        protected IInfrastructureActivitiesSet _activities;
        protected ILoggerFacade _logger;

        public BackgroundImportActivity(IApplicationSettingsService settingsService, IInfrastructureActivitiesSet activities,
                                        ILoggerFacade logger)
        {
            _settingsService = settingsService;
            _activities = activities;
            _logger = logger;
        }

        /// <summary>
        /// Nothing happens when auto import is off, the folder does not exist or the folder is
        /// empty.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            //если разрешен автоматический импорт
            if (_settingsService.GetSetting<Boolean>("inf:IsAutoImport"))
            {
                var importFolder = _settingsService.GetSetting<String>("inf:PathToImportFolder");
                if (Directory.Exists(importFolder))
                {
                    // Only top-level files are listed, so files already moved into the Error
                    // subfolder are not picked up again on later runs.
                    var files = Directory.GetFiles(importFolder);
                    if (files.Any())
                    {
                        // The activity receives the full file list at once, so all files are
                        // imported as one batch.
                        var commonImportActivity = _activities.GetCommonImportActivity(files);

                        //выставляем делегаты для пакетного импорта
                        commonImportActivity.SetGroupImportViewAction((object view) => { });

                        // Any prompt about continuing after successes and errors is answered with
                        // Cancel without asking a user.
                        commonImportActivity.SetContinueUserConfirm((successDocs, errorDocs) => ImportAnswer.Cancel);
                        commonImportActivity.SetCompleteAction((doc, isValid) => { });
                        // Returning null means no company is picked when a choice between
                        // companies would otherwise be offered.
                        commonImportActivity.SetChooseCompanyFunc((companies) => null);

                        //запускаем импорт
                        commonImportActivity.Run(progress);

                        // Only successfully imported files are deleted; a failed delete is logged
                        // and reported but does not stop the loop.
                        foreach (var file in commonImportActivity.SuccessImportedFiles)
                        {
                            try
                            {
                                if (File.Exists(file))
                                    File.Delete(file);
                            }
                            catch (Exception ex)
                            {
                                _logger.Log(String.Format("Не удалось удалить файл {0}: {1}", file, ex.Message), Category.Exception,
                                            Priority.Medium);
                                progress.ReportError(ex);
                            }
                        }

                        //если есть файлы не загрузились
                        var notImportedFiles = files.Except(commonImportActivity.SuccessImportedFiles).ToList();
                        // The remaining files are the listed ones minus the successful ones. For
                        // example, listed a, b and c with a and c successful leaves b, which goes
                        // to Error\b.
                        if (notImportedFiles.Any())
                        {
                            //если нет папки для ошибочных, создаём
                            if (!Directory.Exists(Path.Combine(importFolder, "Error")))
                                Directory.CreateDirectory(Path.Combine(importFolder, "Error"));

                            //перемещаем
                            foreach (var file in notImportedFiles)
                            {
                                try
                                {
                                    // Move throws when a file of the same name is already in
                                    // Error; the file is then left in place and retried on the
                                    // next run.
                                    if (File.Exists(file))
                                        File.Move(file, Path.Combine(Path.Combine(importFolder, "Error"), Path.GetFileName(file)));
                                }
                                catch (Exception ex)
                                {
                                    _logger.Log(String.Format("Не удалось переместить файл {0}: {1}", file, ex.Message), Category.Exception,
                                                Priority.Medium);
                                    progress.ReportError(ex);
                                }
                            }
                        }
                    }
                    
                    
                }
            }
        }
    }
}
