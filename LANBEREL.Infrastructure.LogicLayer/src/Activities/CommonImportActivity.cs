using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Intreface;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Common;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    /// <summary>
    /// Runs an import in two passes: one group import over all files, then a per-file import of
    /// whatever the group pass did not take. Delegates are set through the Set* methods before Run
    /// and are called without null checks.
    /// </summary>
    internal class CommonImportActivity : Activity, ICommonImportActivity
    {
        protected Action<object> _showGroupAction;
        protected Func<IEnumerable<IDocumentImportInfo>, IEnumerable<IDocumentImportInfo>, ImportAnswer> _userConfirm;
        protected IDocumentImporter<string> _documentImporter;
        protected IEnumerable<string> _files;
        protected Action<IDocumentImportInfo, bool?> _completeAction;
        protected Func<string, bool> _showConfirm;
        protected Action<string> _showActualVersionAction;

        private Func<IEnumerable<ICompany>, ICompany> _chooseCompanyFunc;

        /// <summary>
        /// Создание объекта.
        /// </summary>
        /// <param name="files">Полные пути к импортируемым файлам.</param>
        /// <param name="documentImporter">Класс импротера документов.</param>
        public CommonImportActivity(IEnumerable<string> files, IDocumentImporter<string> documentImporter)
        {
            _files = files;
            _documentImporter = documentImporter;
        }

        public List<string> SuccessImportedFiles { get; protected set; }

        #region Overrides of BaseRunnableAsync

        /// <summary>
        /// The InnerRun.
        /// </summary>
        /// <param name="progress">The progress.</param>
        protected override void InnerRun(IProgressReport progress)
        {
            // Recreated on every run, so a repeated run reports only the files imported by that
            // run.
            SuccessImportedFiles = new List<string>();
            //Групповой импорт документов
            progress.ReportProgress(Text.StartGroupImport);
            IDocumentsGroupImportInfo groupImportInfo = _documentImporter.ImportGroup(progress, _files, _showConfirm,
                                                                                      _chooseCompanyFunc);
            // Group activities run only when the whole group pass succeeded; otherwise every file
            // falls through to the single-file pass below.
            if(groupImportInfo.IsImportSuccess)
            {
                foreach(var groupImportActivity in groupImportInfo.ImportActivities)
                {
                    groupImportActivity.SetGroupImportViewAction(_showGroupAction);
                    groupImportActivity.Run(progress);
                }
                // Group files are recorded as imported here, before the single-file pass, so they
                // are excluded from it.
                SuccessImportedFiles.AddRange(groupImportInfo.ImportedFiles);
            }

            //Проверяем не все файлы были импортированы - это значит что какие то файлы не получилось
            //импортировать при групповом импорте и надо пробовать их импортироать по отдельности
            IEnumerable<string> filesForSingleImport = (groupImportInfo.ImportedFiles == null)
                                                           ? _files
                                                           : _files.Where(
                                                               f => !groupImportInfo.ImportedFiles.Contains(f)).ToList();

            //Индивидуальный импорт файлов, которые не удалось импортировать групповым
            if(filesForSingleImport.Count() > 0)
            {
                progress.ReportProgress(Text.StartSingleImport);
                // ToList forces each Import call to run once, here and in file order; without it
                // every enumeration of importSuccesses or importFaild would import the files
                // again.
                var importInfos = filesForSingleImport.Select(p =>
                                                                  {
                                                                      IEnumerable<IDocumentImportInfo> infos =
                                                                          _documentImporter.Import(p, progress,
                                                                                                   _showConfirm,
                                                                                                   _chooseCompanyFunc);
                                                                      IDocumentImportInfo importInfo =
                                                                          SelectSingleImportInfo(p, infos);
                                                                      // SourceFileName is set on every result, including
                                                                      // the failure built by SelectSingleImportInfo,
                                                                      // because HandleRunImport records it as the imported
                                                                      // file.
                                                                      importInfo.SourceFileName = p;
                                                                      return importInfo;
                                                                  }).ToList();

                // These are lazy filters over the materialised list, so they cost a rescan but
                // never a re-import.
                var importSuccesses = importInfos.Where(i => i.IsImportSuccess);
                var importFaild = importInfos.Where(i => !i.IsImportSuccess);

                //Если нет ошибок валидации то аквтируем документы, во
                //иначе спрашиваем пользователя
                if(!importFaild.Any())
                {
                    //Начинаем загрузку успешных документов
                    HandleRunImport(importSuccesses, progress);

                    // The version notice is shown once per document that needs it, and only when
                    // no file failed; the branch for failed files never shows it.
                    foreach(IDocumentImportInfo info in importInfos)
                    {
                        if(info.NeedShowNotificationActualVersion)
                        {
                            _showActualVersionAction("Версия формата импортируемой формы не актуальна для текущего отчетного периода!");
                        }
                    }

                } else
                {
                    //Спрашиваем пользователя если что то пошло не так!
                    var answer = _userConfirm(importSuccesses, importFaild);
                    // Any answer other than Continue or Cancel leaves the successful documents
                    // unimported and the activity not halted, and the finish message is still
                    // reported.
                    switch(answer)
                    {
                        case ImportAnswer.Continue:
                            HandleRunImport(importSuccesses, progress);
                            break;
                        case ImportAnswer.Cancel:
                            // Halt does not return early, so the finish message below is still
                            // reported.
                            Halt();
                            break;
                    }
                }
            }
            progress.ReportProgress(Text.FinishImport);
        }

        #endregion

        #region Implementation of ICommonImportActivity

        /// <summary>
        /// Метод определяет, какой делегат (для какого окна) отобразится 
        /// </summary>
        /// <param name="showAction">Запуск окна отображения на экране</param>
        public void SetGroupImportViewAction(Action<object> showAction)
        {
            _showGroupAction = showAction;
        }

        /// <summary>
        /// Делегат, который определит что делать при вознихновении следующих ситуаций:
        ///         Если импортируются файлы разных организаций - спрашивается Продолжить?
        ///         Если при групповом импорте возникают ошибки до загрузки и после загрузки - спрашивается Продолжить?
        /// </summary>
        /// <param name="userConfirm">Делегат на пользовательский диалог</param>
        public void SetContinueUserConfirm(
            Func<IEnumerable<IDocumentImportInfo>, IEnumerable<IDocumentImportInfo>, ImportAnswer> userConfirm)
        {
            _userConfirm = userConfirm;
        }

        /// <summary>
        /// Делегат который сигнализирует об успешном завершении импорта.
        /// Вызывается для каждого документа, который прошел успешную проверку
        /// во время импорта. Можно сделать подтверждение переформирования отчетности и т.д.
        /// </summary>
        /// <param name="succesAction">Делегат</param>
        public void SetCompleteAction(Action<IDocumentImportInfo, bool?> succesAction)
        {
            _completeAction = succesAction;
        }

        /// <summary>
        /// Делегат который служит для подтверждения действий пользователя
        /// </summary>
        /// <remarks>
        /// Например:
        /// Проверка, основного документа при импорте дочерних.
        /// Если на вход поступил дочерний документ, а в таблице D_Main
        /// соответствующего основного документа нет, то возникает вопрос,
        /// загружать ли такой документ?
        /// Делегат также используется когда поступают на вход файлы принадлежащие разным компаниям
        /// </remarks>
        /// <param name="showConfirm"></param>
        public void SetShowConfirm(Func<string, bool> showConfirm)
        {
            _showConfirm = showConfirm;
        }


        public void SetShowActualVersionAction(Action<string> showActualVersionAction)
        {
            _showActualVersionAction = showActualVersionAction;
        }

        public void SetChooseCompanyFunc(Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
        {
            _chooseCompanyFunc = chooseCompanyFunc;
        }

        #endregion

        /// <summary>
        /// Выбор необходимого объекта DocumentImportInfo из списка
        /// </summary>
        /// <returns></returns>
        protected IDocumentImportInfo SelectSingleImportInfo(string docPath, IEnumerable<IDocumentImportInfo> importInfos)
        {
            //Если 1 отчет - вернем его, если 2 отчёта - выбираем с разной модуль (проверено с ОПС).
            if(importInfos.Count() == 1)
            {
                return importInfos.First();
            }
            // Count() is evaluated again on each call, so importInfos should be a materialised
            // collection.
            if(importInfos.Count() == 2
                && importInfos.All(i => i.Module != null)
                && importInfos.FirstOrDefault(i => i.Module == ModuleType.Pfr) != null
                && importInfos.FirstOrDefault(i => i.Module == ModuleType.Pribevio) != null)
            {
                return importInfos.FirstOrDefault(i => i.Module == ModuleType.Pfr);
            }

            return
                new DocumentImportInfo
                {
                    IsImportSuccess = false,
                    ImportDescription = Text.ErrImportActivityForDocumentNotFound,
                    ImportedDocName = docPath
                };
        }

        /// <summary>
        /// Runs each document's import and then its check. A file counts as imported once its
        /// import is not halted, even if the check finds errors. Results without an import activity
        /// are skipped silently and are not recorded.
        /// </summary>
        protected void HandleRunImport(IEnumerable<IDocumentImportInfo> importInfos, IProgressReport progress)
        {
            foreach(var importInfo in importInfos)
            {
                IDocumentImportActivity importActivity = importInfo.ImportActivity;
                if(importActivity != null)
                {
                    importActivity.Run(progress);
                    if(!importActivity.IsHalted)
                    {
                        IDocumentCheckActivity checkActivity = importActivity.CheckActivity;
                        // Stays null when there is no check activity, so the complete action can
                        // tell "not checked" apart from valid or invalid.
                        bool? isDocumentValid = null;
                        if(checkActivity != null)
                        {
                            // Turned off before Run so that the check only computes
                            // IsDocumentValid, with no results window during import.
                            checkActivity.SetShowCheckResultsTo(false); //При импорте не надо вызывать контроль отчета и отображать ошибки
                            checkActivity.Run(progress);
                            isDocumentValid = checkActivity.IsDocumentValid;
                        }
                        SuccessImportedFiles.Add(importInfo.SourceFileName);
                        // The complete action must be set before Run; it is called once for each
                        // document that was not halted.
                        _completeAction(importInfo, isDocumentValid);
                    }
                }
            }
        }
    }
}
