/*
 * Drives a paged WPF list of registered documents and the commands run against them. A
 * filter-changed event supplies the query and the connections that later loads and commands rely
 * on; until it arrives, page loads do nothing, and commands that read the connections need it to
 * have arrived first. UpdateDocumentsPerPage clears Documents, loads one page through GetDirties
 * on a background task, maps each document to an adapter with Map and adds the results on the UI
 * thread. It drops any load that a newer one has replaced. Long operations create a host, raise
 * DialogRequest with it, navigate its region to the progress view and publish an
 * ActivityRunReportingEvent whose AfterProgressViewClosed callback saves changes and refreshes the
 * list; a selection can span every page through _isAllPagesSelected, which GetSelectedDirties
 * turns back into a full query.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Builders;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.DAL.Repositories;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// ViewModel реестра регистрируемых документов.
    /// </summary>
    internal class FsrarDocumentsListViewModel : DelayBusyViewModel, IFsrarDocumentsListViewModel
    {

        #region Fields

        /// <summary>
        /// Stores the injected services and creates the dialog requests and the default file-dialog
        /// and file-writing delegates. Only then does it wire up commands and event subscriptions,
        /// because the handlers read these fields as soon as an event is published.
        /// </summary>
        public FsrarDocumentsListViewModel(IErrorsHandlerService errorsHandlerService,
                                           IFsrarUoWService uowService,
                                           IFsrarDalFacade dalFacade,
                                           IEventAggregator eventAggregator,
                                           IFsrarActivitiesSet activities,
                                           IHostContentFactory hostFactory,
                                           IRegionManager regionManager,
                                           IFsrarReportingStatisticRepository reportingStatistic,
                                           IFsrarFormInfoRepository formRepository,
                                           IDispatcherService dispatcherService)
        {
            _errorsHandlerService = errorsHandlerService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _activities = activities;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _reportingStatistic = reportingStatistic;
            _formRepository = formRepository;
            _dispatcherService = dispatcherService;

            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            // Shows a save dialog pre-filled with the given name and returns the dialog result
            // together with the chosen path. The path is returned even when the dialog is
            // cancelled, so callers must check the result before using it.
            _exportFileDialogExecuteFunc = fileName =>
            {
                var saveFileDialog = new SaveFileDialog
                {
                    Title = @"Экспорт",
                    FileName = fileName
                };
                var result = saveFileDialog.ShowDialog();
                string path = saveFileDialog.FileName;
                return new TORDALOR.Utility.Misc.Tuple<DialogResult, string>(result, path);
            };
            // Rewinds the source to position 0 so the whole content is written even if the stream
            // was read before. It then creates or overwrites the target file with a buffer the
            // size of the stream and closes both streams, so the source cannot be reused after the
            // call.
            _saveStreamToFileAction = (filename, stream) =>
            {
                stream.Position = 0;
                using (var fileStream = File.Create(filename, (int)stream.Length))
                {
                    stream.StreamCopyTo(fileStream);
                    fileStream.Close();
                    stream.Close();
                }
            };
            ConfigureCommands();            
            SubscribeEvents();
        }
        #endregion
        #region IFsrarDocumentDocumentListViewModel Members

        /// <summary>
        /// Признак того, что экземпляр модели представления должен остаться в живых после перехода Region-навигации
        /// на другую модель представления.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        /// <summary>
        /// Holds only the adapters of the page currently shown. UpdateDocumentsPerPage clears and
        /// refills it, and the check handlers replace single items; every one of these changes goes
        /// through the UI-thread dispatcher.
        /// </summary>
        public ObservableCollection<IDocumentAdapter> Documents { get; } = new ObservableCollection<IDocumentAdapter>();
        /// <summary>
        /// Текущая страница.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                // The reload runs only on a real change and passes the current all-pages flag on,
                // so a selection spanning all pages is reapplied to the new page; the total is not
                // recounted. For example, moving to page 3 with 20 items per page loads items 41
                // to 60 of the filtered set.
                if (_currentPageNumber != value)
                {
                    _currentPageNumber = value;
                    UpdateDocumentsPerPage(false, _isAllPagesSelected);
                }
            }
        }

        /// <summary>
        /// Количество элементов всего (по критериям фильтра).
        /// </summary>
        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            // Raises a change on every assignment, whether or not the value differs. GetDirties
            // assigns it when a recount is requested.
            set { _totalItemsCount = value; RaisePropertyChanged(() => TotalItemsCount); }
        }

        /// <summary>
        /// Количество элементов на одной странице.
        /// </summary>
        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
            // Changing the page size does not reload the list by itself. The next
            // UpdateDocumentsPerPage call uses the new value, both for the take count and for the
            // skip computed from the page number.
            set { _itemsPerPage = value; RaisePropertyChanged(() => ItemsPerPage); }
        }

        /// <summary>
        /// Путь для отображения в строке навигации.
        /// </summary>
        public NavigationPathInfo NavigationPathInfo
        {
            get { return _navigationPathInfo; }
            private set
            {
                _navigationPathInfo = value;
                RaisePropertyChanged(() => NavigationPathInfo);
            }
        }

        /// <summary>
        /// An empty page counts as not selected, so the select-all command on an empty list takes
        /// the selecting branch. Because the value is computed, its change notification is raised
        /// by hand wherever Documents or their check marks change.
        /// </summary>
        public bool IsAllDocsCurrentPageSelected
        {
            get { return Documents.Any() && Documents.All(d => d.IsChecked); }
        }

        /// <summary>
        /// True only when the last filter query has IsDirty set to true; a null IsDirty counts as
        /// false.
        /// </summary>
        public bool IsDirtyMode
        {
            get { return _isDirtyMode; }
        }

        /// <summary>
        /// Диалог для остановки работы ViewModel-пи и возникновения неизбежного события закрытия Host-а и 
        /// Region-области, в которую помещен Host.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; protected set; }

        public UserDialogRequest ErrorDialog { get; protected set; }

        public UserDialogRequest InfoDialog { get; protected set; }

        public UserDialogRequest ConfirmDialog { get; protected set; }
        /// <summary>
        /// Raised by CheckUncheckHandle to let the user choose between selecting the current page
        /// and selecting every page of the filtered set.
        /// </summary>
        public UserDialogRequest SelectionModeDialog { get; } = new UserDialogRequest();
        #endregion
        #region Protected and private members

        /// <summary>
        /// Сервис обработки ошибок.
        /// </summary>
        protected readonly IErrorsHandlerService _errorsHandlerService;
        /// <summary>
        /// Количество документов для отображения на одной странице.
        /// </summary>
        protected int _itemsPerPage;
        /// <summary>
        /// Сервис поддержки транзакций.
        /// </summary>
        protected readonly IFsrarUoWService _uowService;
        /// <summary>
        /// Строка навигации.
        /// </summary>
        protected NavigationPathInfo _navigationPathInfo;
        /// <summary>
        /// Реестр репозиториев.
        /// </summary>
        protected readonly IFsrarDalFacade _dalFacade;
        /// <summary>
        /// Агрегатор событий.
        /// </summary>
        protected readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Набор активностей.
        /// </summary>
        protected readonly IFsrarActivitiesSet _activities;
        /// <summary>
        /// Общее число документов (суммарно по выборке по критериям фильтра).
        /// </summary>
        protected int _totalItemsCount;
        /// <summary>
        /// Номер текущей отображаемой страницы.
        /// </summary>
        protected int _currentPageNumber;
        /// <summary>
        /// Хост-фабрика.
        /// </summary>
        private readonly IHostContentFactory _hostFactory;
        /// <summary>
        /// Региональный менеджер.
        /// </summary>
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Последний запрос по выборке документов.
        /// </summary>
        protected FsrarDocumentQueryParam? _lastDocumentsQuery;
        /// <summary>
        /// Сценарий выполнения действия в wpf-контексте - в UI-потоке.
        /// </summary>
        protected readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// Статистика по отчетности.
        /// </summary>
        private readonly IFsrarReportingStatisticRepository _reportingStatistic;
        /// <summary>
        /// Информация по формам.
        /// </summary>
        private readonly IFsrarFormInfoRepository _formRepository;
        /// <summary>
        /// Перечень организаций(подключений).
        /// </summary>
        protected IEnumerable<IConnection> _connections;
        /// <summary>
        /// Mirrors the IsDirty flag of the last filter query; FilterChangedHandle sets it and
        /// IsDirtyMode exposes it.
        /// </summary>
        protected bool _isDirtyMode;
        /// <summary>
        /// Признак выбора документов на всех страницах.
        /// </summary>
        private bool _isAllPagesSelected;
        /// <summary>
        /// Number of the latest page load; results of older loads are discarded.
        /// </summary>
        private int _loadVersion;

        /// <summary>
        /// Функция для показа окна сохранения файла
        /// На вход принимает имя файла
        /// На выход возвращает кортеж из результата операции и имени выходного файла
        /// </summary>
        private readonly Func<string, TORDALOR.Utility.Misc.Tuple<DialogResult, string>> _exportFileDialogExecuteFunc;

        /// <summary>
        /// Действие по сохранению контента документа.
        /// На вход принимает имя файла-получателя и поток с выходным контентом.
        /// </summary>
        private readonly Action<string, Stream> _saveStreamToFileAction;

        /// <summary>
        /// Имена команд.
        /// </summary>
        private const string CheckUncheckCommandName = "CheckUncheckCommand";
        private const string RemoveCommandName = "RemoveCommand";
        private const string RemoveDocumentCommandName = "RemoveDocumentCommand";
        private const string ViewDocumentCommandName = "ViewDocumentCommand";
        private const string EditDocumentCommandName = "EditDocumentCommand";
        private const string UnloadDocumentCommandName = "UnloadDocumentCommand";
        private const string TalmetraCheckCommandName = "TalmetraCheckCommand";
        private const string CheckDocumentCommandName = "CheckDocumentCommand";
        private const string ExportDocumentCommandName = "ExportDocumentCommand";

        /// <summary>
        /// Конфигурировать команды.
        /// </summary>
        protected void ConfigureCommands()
        {
            // Parameterless commands act on the current selection, while the generic ones receive
            // the adapter of a single row; each command is stored under its name constant.
            _commands[CheckUncheckCommandName] = new DelegateCommand(CheckUncheckHandle);
            _commands[RemoveCommandName] = new DelegateCommand(RemoveDocumentsHandle);
            _commands[RemoveDocumentCommandName] = new DelegateCommand<IDocumentAdapter>(RemoveDocumentHandle);
            _commands[ViewDocumentCommandName] = new DelegateCommand<IDocumentAdapter>(ViewDocumentHandle);
            _commands[EditDocumentCommandName] = new DelegateCommand<IDocumentAdapter>(EditDocumentHandle);
            _commands[UnloadDocumentCommandName] = new DelegateCommand<IDocumentAdapter>(UnloadDocumentHandle);
            _commands[TalmetraCheckCommandName] = new DelegateCommand(TalmetraCheckHandle);
            _commands[CheckDocumentCommandName] = new DelegateCommand<IDocumentAdapter>(CheckDocumentHandle);
            _commands[ExportDocumentCommandName] = new DelegateCommand<IDocumentAdapter>(ExportHandle);
        }

        /// <summary>
        /// Reloads the document inside a read-only scope to get its current file name and content,
        /// then offers a save dialog with that name. The content is written only when the user
        /// confirms with a non-empty path. Any exception from the reload, the dialog or the write
        /// is shown through ErrorDialog instead of propagating.
        /// </summary>
        private void ExportHandle(IDocumentAdapter adapter)
        {
            try
            {
                using (_uowService.GetReadonlyScope())
                {
                    var doc = _dalFacade.Repositories.DocumentRepository.Reload(adapter.AdaptedItem);
                    // The path stays empty unless the dialog is confirmed with OK, and then
                    // nothing is written and no message is shown.
                    var path = string.Empty;
                    TORDALOR.Utility.Misc.Tuple<DialogResult, string> tupleDialogPath = _exportFileDialogExecuteFunc(doc.FileName);
                    if (tupleDialogPath.First == DialogResult.OK)
                    {
                        path = tupleDialogPath.Second;
                    }
                    if (!string.IsNullOrEmpty(path))
                    {
                        _saveStreamToFileAction(path, doc.Content);
                        InfoDialog.Raise(@"Экспорт успешно завершен");
                    }
                }
            }
            catch (Exception e)
            {
                ErrorDialog.Raise($@"Ошибка при экспорте: {e.Message}");
            }


        }

        /// <summary>
        /// Обработчик команды "Выбрать(снять) всё".
        /// </summary>
        protected void CheckUncheckHandle()
        {
            // Toggles the check marks of the current page. When the page is not fully checked and
            // the filter matches more than one page, the user chooses: OK checks the current page
            // only, Cancel marks every page as selected. For example, 45 matches with 20 per page
            // raise the dialog, while 15 matches with 20 per page check the page directly. When
            // the page is already fully checked, every row is unchecked and the all-pages mode
            // ends.
            if (!IsAllDocsCurrentPageSelected)
            {

                if (TotalItemsCount > ItemsPerPage )
                {
                    SelectionModeDialog.Raise(
                        CommandInfo.GetInfo("utility:OKCommand", () =>
                        {
                            _isAllPagesSelected = false;
                            SetDocumentsSelected(true);
                        }),
                        CommandInfo.GetInfo("utility:CancelCommand", () =>
                        {
                            _isAllPagesSelected = true;
                            SetDocumentsSelected(true);
                        }));
                }
                else
                {
                    _isAllPagesSelected = false;
                    SetDocumentsSelected(true);
                }
            }
            else
            {
                _isAllPagesSelected = false;
                SetDocumentsSelected(false);
            }
            
        }

        /// <summary>
        /// Iterates over a copy of Documents. It then raises change notifications for both
        /// Documents and the computed IsAllDocsCurrentPageSelected, so bindings pick up the new
        /// check marks.
        /// </summary>
        private void SetDocumentsSelected(bool isSelected)
        {
            Documents.ToList().ForEach(d => d.IsChecked = isSelected);
            RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);
            RaisePropertyChanged(() => Documents);
        }

        /// <summary>
        /// Outside the all-pages mode, returns the documents checked on the current page. In that
        /// mode it queries the whole filtered set again without paging and leaves out only the
        /// documents unchecked on the current page, since rows of other pages are never held here.
        /// For example, with 45 matches and 2 rows unchecked on the shown page, 43 documents are
        /// returned.
        /// </summary>
        private IEnumerable<IDocument> GetSelectedDirties()
        {
            if (!_isAllPagesSelected)
            {
                return Documents.Where(d => d.IsChecked).Select(d => d.AdaptedItem).ToArray();
            }
            var notSelectedReportsOnCurrentPage = Documents.Where(d => !d.IsChecked).Select(d => d.AdaptedItem.Identifier).ToArray();
            return GetDirties(false).Where(d => !notSelectedReportsOnCurrentPage.Contains(d.Identifier)).ToArray();
        }

        /// <summary>
        /// Обработчик команды "Удалить(выбранные)".
        /// </summary>
        protected void RemoveDocumentsHandle()
        {
            // Runs only when at least one row on the current page is checked, even in the
            // all-pages mode.
            if (Documents.Any(d => d.IsChecked))
            {
                RemoveDocuments(GetSelectedDirties());
            }
        }

        /// <summary>
        /// Обработчик команды "Удалить документ".
        /// </summary>
        /// <param name="adapter">Целевой документ для удаления.</param>
        protected void RemoveDocumentHandle(IDocumentAdapter adapter)
        {
            // Removes the given row whether or not it is checked; the removal still passes through
            // the confirmation in RemoveDocuments.
            RemoveDocuments(new List<IDocument> { adapter.AdaptedItem });
        }

        /// <summary>
        /// Удалить документы.
        /// </summary>
        /// <param name="documents">Документы для удаления.</param>
        protected void RemoveDocuments(IEnumerable<IDocument> documents)
        {
            // Nothing happens until the user confirms. The remove activity is built for the
            // company of the first connection from the last filter, so a filter event must have
            // arrived first. After the progress view closes, the page is reloaded with a recount,
            // the all-pages selection is dropped and RecalcTreeCounters is published for the same
            // company.
            ConfirmDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                IActivity removeActivity = _activities.GetRemoveDocumentsActivity(documents, _connections.First().Company);
                IDictionary<IActivity, Action> activitiesToRun = new Dictionary<IActivity, Action> { { removeActivity, null } };
                BaseCanCloseContent host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

                ActivityRunReportingEventArg arg = new ActivityRunReportingEventArg("Удаление документов",
                                                                                    "Документы удалены",
                                                                                    activitiesToRun)
                {
                    AfterProgressViewClosed = () =>
                    {
                        UpdateDocumentsPerPage(true,false);
                        _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connections.First().Company);
                    }
                };
                _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);
            }));

        }

        /// <summary>
        /// Обработчик команды "Выгрузить" документ.
        /// </summary>
        /// <param name="adapter">Целевой документ.</param>
        protected void UnloadDocumentHandle(IDocumentAdapter adapter)
        {
           
            // Reloads the document with its content and looks up its connection inside one scope,
            // then asks for a target folder. Cancelling the folder dialog returns before any
            // activity or progress host is created.
            IDocument actualDocument;
            IConnection connection;
            using (_uowService.GetScope())
            {
                // The content is requested together with the document because the upload activity
                // uses the document after this scope ends.
                var includes = _dalFacade.Includes.DocumentIncludes.IncludeContent;
                actualDocument = _dalFacade.Repositories.DocumentRepository.Reload(adapter.AdaptedItem, includes);

                var connectionParam = new FsrarConnectionQueryParam() { Identifier = actualDocument.ConnectionIdentifier };
                // First throws when no connection matches the document's connection identifier,
                // and this happens before the folder dialog appears.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(connectionParam).First();

            }
            var dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            var pathToSave = dialog.SelectedPath;

            IActivity uploadActivity = _activities.GetUploadPackageActivityFor(actualDocument, connection, pathToSave);

            IDictionary<IActivity, Action> activitiesToRun = new Dictionary<IActivity, Action> { { uploadActivity, null } };
            BaseCanCloseContent host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

            ActivityRunReportingEventArg arg = new ActivityRunReportingEventArg("Выгрузка документа.",
                                                                                "Документ выгружен!",
                                                                                activitiesToRun)
            {
                AfterProgressViewClosed = () =>
                {
                    // The state becomes Unloaded and is saved only when the upload ran to
                    // completion. A halted upload leaves the document unchanged.
                    if (!uploadActivity.IsHalted)
                    {
                        actualDocument.State = DocumentState.Unloaded;
                        // The new state is saved in a scope opened with the Join option and
                        // committed. The page is then reloaded with a recount so the list shows
                        // the Unloaded state.
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Join))
                        {
                            _dalFacade.Repositories.DocumentRepository.Save(actualDocument);
                            scope.Commit();
                        }

                        UpdateDocumentsPerPage(true,false);
                    }
                }
            };
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);
        }

        /// <summary>
        /// Обработчик команды "Звполненить признаки контроля".
        /// </summary>
        protected void TalmetraCheckHandle()
        {
            // Opens the progress host first, then reloads every selected document with its content
            // and creates one check activity per document. With nothing selected, the progress
            // view still opens, with no activities. In the all-pages mode the selection comes from
            // a fresh query over the whole filter.
            BaseCanCloseContent host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

            List<IDocument> targetDocuments = new List<IDocument>();
            
            IDictionary<IActivity, Action> checkActivities = new Dictionary<IActivity, Action>();
            var selectedDirties = GetSelectedDirties();

            using (_uowService.GetScope())
            {
                foreach (var doc in selectedDirties)
                {
                    // Each document is reloaded so that its check activity works on the stored
                    // version with content, not on the instance held by the list row.
                    var actual = _dalFacade.Repositories.DocumentRepository.Reload(doc, _dalFacade.Includes.DocumentIncludes.IncludeContent);

                    targetDocuments.Add(actual);
                    IDocumentCheckActivity docCheckActivity = _activities.GetCheckDocumentActivity(actual);
                    checkActivities.Add(docCheckActivity, () => { });
                }
            }

            ActivityRunReportingEventArg arg = new ActivityRunReportingEventArg("Проверка документов",
                                                                                "Проверка документов завершена!",
                                                                                checkActivities)
            {
                AfterProgressViewClosed = () =>
                {
                    // All reloaded instances are saved in one committed scope after the checks, so
                    // whatever the check activities changed on them is persisted together.
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Join))
                    {
                        foreach (var doc in targetDocuments)
                        { 
                            _dalFacade.Repositories.DocumentRepository.Save(doc);
                        }
                        scope.Commit();
                    }

                    // Only documents still present on the current page are remapped; each matching
                    // row gets a fresh adapter and stays checked. In the all-pages mode, documents
                    // from other pages are saved but not shown.
                    foreach (var targetDocument in targetDocuments)
                    {
                        // The index is declared inside the loop, so each queued UI action captures
                        // its own position. When an identifier appears more than once, the last
                        // match wins, and -1 means the row is not on the page.
                        int index = -1;
                        for (var i = 0; i < Documents.Count(); i++)
                        {
                            if (Documents[i].AdaptedItem.Identifier == targetDocument.Identifier)
                            {
                                index = i;
                            };
                        };
                        if (index < 0)
                        {
                            continue;
                        }
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            // Assigning through the indexer raises a replace notification on the
                            // collection. IsChecked is set again because the row now holds a new
                            // adapter.
                            Documents[index] = Map(targetDocument);
                            Documents[index].IsChecked = true;
                        });
                    }

                    
                    
                    RaisePropertyChanged(() => Documents);
                }
            };

            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);
        }

        /// <summary>
        /// Обработчик команды "Проверить документ".
        /// </summary>
        /// <param name="adapter">Целевой документ.</param>
        protected void CheckDocumentHandle(IDocumentAdapter adapter)
        {
            // Checks the row's document as it is held in the list, without reloading it, and asks
            // the activity to show its results. Nothing is saved afterwards; when the progress
            // view closes, the row is only remapped from the same document instance.
            IDocument documentForCheck = adapter.AdaptedItem;
           
            IDictionary<IActivity, Action> checkActivities = new Dictionary<IActivity, Action>();
            IDocumentCheckActivity docCheckActivity = _activities.GetCheckDocumentActivity(documentForCheck);
            docCheckActivity.SetShowCheckResultsTo(true);
            // When the activity can show its results inline, they go into the
            // fsrar:DirtyListCheckRegion region, which is cleared first so only the latest result
            // view stays there.
            if (docCheckActivity is IDocumentCheckDisplayEmbeddedActivity)       //если возможен внедренный показ результатов
            {
                (docCheckActivity as IDocumentCheckDisplayEmbeddedActivity).SetShowInPanelAction(
                    view =>
                    {
                        _regionManager.ClearRegionSafely("fsrar:DirtyListCheckRegion");
                        _regionManager.AddToRegion("fsrar:DirtyListCheckRegion", view);
                    });
            }
            checkActivities.Add(docCheckActivity, () => { });

            ActivityRunReportingEventArg arg = new ActivityRunReportingEventArg("Проверка документов",
                                                                                "Проверка документов завершена!",
                                                                                checkActivities)
            {
                AfterProgressViewClosed = () =>
                {
                    int index = -1;
                    for (int i = 0; i < Documents.Count(); i++)
                    {
                        // Finds the row by identifier, with the last match winning. If the page
                        // was reloaded in the meantime and the row is gone, the handler returns
                        // without changes.
                        if (Documents[i].AdaptedItem.Identifier == documentForCheck.Identifier) { index = i; };
                    };
                    if (index < 0)
                    {
                        return;
                    }
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        Documents[index] = Map(documentForCheck);
                        // The new adapter takes over the check mark of the old row, so checking a
                        // document does not change the selection.
                        Documents[index].IsChecked = adapter.IsChecked;
                    });

                    RaisePropertyChanged(() => Documents);
                }
            };

            BaseCanCloseContent host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);
        }

        /// <summary>
        /// Подписать события.
        /// </summary>
        protected void SubscribeEvents()
        {
            // With Prism's default subscription options, the handlers run on the publisher's
            // thread. Any list changes made from them therefore go through the dispatcher service.
            _eventAggregator.GetEvent<FsrarDocumentsFilterChangedEvent>().Subscribe(FilterChangedHandle);
            _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(DocumentChangedHandle);
        }

        /// <summary>
        /// Обработчик события "Изменения в фильтре документов".
        /// </summary>
        /// <param name="arg">Параметр события.</param>
        protected void FilterChangedHandle(FsrarDocumentsFilterChangedEventArg arg)
        {
            // Stores the connections and the query that later loads and most commands read. The
            // current page number is kept, and the reload recounts the total and drops the
            // all-pages selection.
            _connections = arg.Connections;
            
            _lastDocumentsQuery = arg.QueryFilter;
            NavigationPathInfo = new NavigationPathInfo(arg.NavigationPath);
            _isDirtyMode = _lastDocumentsQuery.Value.IsDirty.HasValue && _lastDocumentsQuery.Value.IsDirty.Value;
            RaisePropertyChanged(() => IsDirtyMode);
            UpdateDocumentsPerPage(true,false);
        }

        /// <summary>
        /// Обработчик события "Изменения документа".
        /// </summary>
        /// <param name="arg">Параметр события.</param>
        protected void DocumentChangedHandle(DocumentChangedEventArg arg)
        {
            // Any document change reloads the current page with a recount, whichever document
            // changed, and drops the all-pages selection.
            UpdateDocumentsPerPage(true,false);
        }

        /// <summary>
        /// Открыть документ на просмотр/обработку.
        /// </summary>
        /// <param name="document">Выбранный документ.</param>
        /// <param name="mode">Режим ViewMode.</param>
        protected void OpenDocument(IDocument document, ViewMode mode)
        {
            // Opens the document view in a new host and publishes the open event with the
            // connection that matches the document. First throws if that connection is not among
            // those of the last filter.
            BaseCanCloseContent host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, "LANBEREL.Fsrar.Module.Views.FsrarDocumentView");
            _eventAggregator.GetEvent<FsrarOpenDocumentEvent>()
                            .Publish(new FsrarOpenDocumentEventArg
                            {
                                Connection = _connections.First(c => c.Identifier == document.ConnectionIdentifier),
                                Document = document,
                                Mode = mode
                            });
        }

        /// <summary>
        /// Обработчик команды "Просмотреть документ".   
        /// </summary>
        /// <param name="adapter">Целевой документ.</param>
        protected void ViewDocumentHandle(IDocumentAdapter adapter)
        {
            OpenDocument(adapter.AdaptedItem, ViewMode.View);
        }

        /// <summary>
        /// Обработчик команды "Редактировать документ".
        /// </summary>
        /// <param name="adapter">Целевой документ.</param>
        protected void EditDocumentHandle(IDocumentAdapter adapter)
        {
            OpenDocument(adapter.AdaptedItem, ViewMode.Edit);
        }



        /// <summary>
        /// Обновить список документов для текущей страницы.
        /// </summary>
        protected void UpdateDocumentsPerPage(bool recalcItemsCount, bool isSelectAllDocuments)
        {
            // Does nothing before the first filter event. Each call takes a new load number,
            // clears the list on the UI thread and loads one page on a background task; for page 3
            // with 20 items per page it skips 40 and takes 20. The first delegate given to
            // CreateFunction cancels tokenSource and yields an empty list, and the second queries
            // and maps the page.
            if (_lastDocumentsQuery == null)
            {
                return;
            }
            _isAllPagesSelected = isSelectAllDocuments;
            var loadVersion = Interlocked.Increment(ref _loadVersion);

            _dispatcherService.ExecuteInUIThread(() =>
            {

                                                     Documents.Clear();
                                                 });

            RaisePropertyChanged(() => Documents);

            IsBusy = true;
            var tokenSource = new CancellationTokenSource();



            Task.Factory.StartNew(
                _errorsHandlerService.CreateFunction(this,
                                                     "UpdateDocumentsPerPage",
                                                     "Start Task",
                                                     () =>
                                                     {
                                                         tokenSource.Cancel();
                                                         return Enumerable.Empty<IDocumentAdapter>();
                                                     },
                                                     () => GetDirties(recalcItemsCount, ItemsPerPage, (CurrentPageNumber - 1) * ItemsPerPage)
                                                         .Select(d =>  Map(d))
                                                         .Cast<IDocumentAdapter>()
                                                         .ToList()),
                tokenSource.Token
                ).ContinueWith(t =>
                {
                    // A newer call has taken a later load number, so this result is dropped and
                    // that newer call resets IsBusy when it finishes.
                    if (loadVersion != Volatile.Read(ref _loadVersion))
                    {
                        return;
                    }

                                   _dispatcherService.ExecuteInUIThread(() =>
                                   {
                                       // The number is checked again here because a newer call can
                                       // clear the list between the check above and this
                                       // dispatched add, and the stale rows would then mix into
                                       // the new page.
                                       if (loadVersion == Volatile.Read(ref _loadVersion))
                                           Documents.AddRange(new List<IDocumentAdapter>(t.Result));
                                   });

                    RaisePropertyChanged(() => Documents);
                    RaisePropertyChanged(() => TotalItemsCount);
                    RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);
                    // Set when a page is loaded in the all-pages mode, for example after changing
                    // pages, so the new rows arrive already checked.
                    if (isSelectAllDocuments)
                    {
                        SetDocumentsSelected(true);
                    }
                    IsBusy = false;
                });

        }

        /// <summary>
        /// Получить таргетные документы.
        /// </summary>
        /// <param name="recalcItemsCount">Признак необходимости перерасчета параметров страничного отображения.</param>
        private IEnumerable<IDocument> GetDirties(bool recalcItemsCount, int? takeCount = null, int? skipCount = null)
        {
            // _lastDocumentsQuery.Value returns a copy of the nullable struct, so the paging and
            // order changes below never alter the stored filter. The results are materialized with
            // ToArray inside the scope, so they are not enumerated after the scope is disposed.
            using (_uowService.GetScope())
            {
                IDocumentRepository repo = _dalFacade.Repositories.DocumentRepository;
                var query = _lastDocumentsQuery.Value;
                // The total is counted with paging cleared, so it covers the whole filtered set;
                // during page loads this assignment to TotalItemsCount runs on the background
                // thread.
                if (recalcItemsCount)
                {
                    query.TakeCount = null;
                    query.SkipCount = null;
                    TotalItemsCount = (int)repo.QueryCount(query);
                }

                // Pages are ordered newest first by creation date; the count above does not depend
                // on this order.
                query.OrderByCreationDate = OrderBy.Desc;

                query.TakeCount = takeCount;
                query.SkipCount = skipCount;

                return repo.Query(query).ToArray();
            }
        }

        /// <summary>
        /// Picks the first form whose reporting info is present and whose version and label match
        /// the document's report version and form name. The adapter is told a form exists only when
        /// that form also has a form resource.
        /// </summary>
        private IDocumentAdapter Map(IDocument doc)
        {
            var form = _formRepository.GetAll()
                .FirstOrDefault(
                    f =>
                    f.ReportingInfo != null &&
                    f.Version == doc.ReportInfo.Version &&
                    f.ReportingInfo.Label == doc.ReportInfo.FormName);

            bool hasForm = (form.IsNotNull() && (form.FormResource.IsNotNull()));

            return new DocumentAdapter(doc, hasForm);
        }
        #endregion
    }
}
