/*
 * Runs a format-logic check on one document's content, records the outcome in IsDocumentValid and
 * the document's CheckState, and saves the document inside a unit of work. Callers configure the
 * activity through the setters before running it: whether to show results, and either an embedded
 * display action or a modal action used to open the document. When display is on, the embedded
 * action takes precedence: a check view is created on the UI thread and given the result.
 * Otherwise the document is opened through the info factory and an open-document event is
 * published. Failures are reported to progress and leave the validity unset.
 */
using System;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsrar.Module.Constants;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.Fsrar.Module.Factories;
using LANBEREL.Fsrar.Module.Views;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Fsrar.Module.Activities
{
    /// <summary>
    /// Сервис содержащий логику проверки документов
    /// </summary>
    internal class CheckDocumentActivity: Repository.Activities.Activity, IDocumentCheckActivity, IDocumentCheckDisplayEmbeddedActivity
    {
        /// <summary>
        /// Injected services are held for the activity's lifetime; the document is bound at
        /// construction, so each instance checks exactly one document.
        /// </summary>
        private readonly IFsrarTalmetraService _talmetraService;
        private readonly IFsrarDalFacade _dalFacade;
        private readonly IFsrarUoWService _uowService;
        private readonly IDocumentInfoFactory _infoFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDispatcherService _dispatcherService;
        private readonly IFsrarViewFactory _viewFactory;

        /// <summary>Документ</summary>
        private IDocument _document;
        /// <summary>Отображать результаты проверки</summary>
        private bool _displayCheckResults;
        /// <summary>Действие по заходу в модальный диалог</summary>
        private Action<string> _showModal;
        /// <summary>Действие по отображению проверочной информации встроено</summary>
        private Action<object> _showInRegionAction;

        public CheckDocumentActivity(IFsrarTalmetraService talmetraService, IFsrarDalFacade dalFacade, IFsrarUoWService uowService, IDocumentInfoFactory infoFactory,
            IEventAggregator eventAggregator, IDocument document, IDispatcherService dispatcherService, IFsrarViewFactory viewFactory)
        {
            _talmetraService = talmetraService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _infoFactory = infoFactory;
            _document = document;
            _dispatcherService = dispatcherService;
            _viewFactory = viewFactory;
        }

        /// <summary>
        /// Действительность прошлого подтвержденного документа
        /// </summary>
        public bool? IsDocumentValid { get; private set; }

        /// <summary>
        /// Установить признак того, будут ли отображаться результаты документа после проверки
        /// </summary>
        /// <param name="yesNoValue">true, если отображать результаты после проверки, иначе - false</param>
        public void SetShowCheckResultsTo(bool yesNoValue)
        {
            _displayCheckResults = yesNoValue;
        }

        /// <summary>
        /// Передать действие для показа диалога
        /// </summary>
        /// <param name="showModal">Действие</param>
        public void SetShowModalAction(Action<string> showModal)
        {
            _showModal = showModal;
        }

        /// <summary>
        /// Передать действие для показа проверочной информации встроено
        /// </summary>
        public void SetShowInPanelAction(Action<object> showAction)
        {
            _showInRegionAction = showAction;
        }

        /// <summary>
        /// Запустить активность
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            // Any exception from the check, the progress reports or the display steps lands in the
            // catch below, which resets IsDocumentValid to null even if it was already set; for
            // example an Error result followed by a failing display step ends with CheckState None
            // rather than Error.
            try
            {
                progress.ReportProgress(String.Format("Начата проверка документа {0}", _document.FileName));

                var talmetraResult = _talmetraService.Check(_document.Content);

                // Only Error counts as invalid; every other status, including ones not
                // listed here, marks the document valid.
                if (talmetraResult.Status == TalmetraStatus.Error)
                {
                    IsDocumentValid = false;
                    progress.ReportValidationError(String.Format("В документе {0} обнаружены ошибки ФЛК", _document.FileName));
                }
                else
                {
                    IsDocumentValid = true;
                    progress.ReportProgress(String.Format("Ошибок в документе {0} не обнаружено", _document.FileName));
                }

                // With display off, or with SetShowCheckResultsTo never called (the field defaults
                // to false), only the state change and the progress messages are produced.
                if (_displayCheckResults)
                {
                    if (_showInRegionAction != null)
                    {
                        IFsrarDocumentCheckViewModel checkViewModel = null;

                        // Если можно показать результаты проверки встроено - показываем
                        _dispatcherService.ExecuteInUIThread((() =>
                            {
                                var view = _viewFactory.GetCheckView();
                                checkViewModel = view.ViewModel;
                                _showInRegionAction(view);
                            }));
                        // checkViewModel is assigned only inside the delegate above, so this call
                        // needs that delegate to have already run on the UI thread.
                        checkViewModel.SetCheckResults(talmetraResult);
                    }
                    else
                    {
                        //Открыть документ
                        _infoFactory.GetInfoAbout(_document, (document, viewMode, connection, openAction, isView) =>
                        {
                            openAction(ViewNames.FsrarDocumentView);

                            _eventAggregator.GetEvent<FsrarOpenDocumentEvent>().Publish(new FsrarOpenDocumentEventArg
                            {
                                Connection = connection,
                                Document = document,
                                Mode = viewMode
                            });
                        }).Open(_showModal);
                    }
                }
            }
            catch (Exception ex)
            {
                progress.ReportError(ex);
                IsDocumentValid = null;
            }

            // Установка состояния проверки документу
            if (IsDocumentValid == true)
            {
                _document.CheckState = CheckDocumentState.Validate;
            }
            else if (IsDocumentValid == false)
            {
                _document.CheckState = CheckDocumentState.Error;
            }
            else
            {
                _document.CheckState = CheckDocumentState.None;
            }

            // The save runs after the try/catch, so the document is persisted on every check
            // outcome; an exception from saving or committing is not caught here and leaves
            // InnerRun. Commit follows Save so the write is kept within this scope.
            using (var uow = _uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.Required))
            {
                _dalFacade.Repositories.DocumentRepository.Save(_document);
                uow.Commit();
            }
        }

        public void SetUserDialogRequest(Action<string> userDialog)
        {
        }
    }
}
