/*
 * Shows an electronic disability sheet in a rendered form and runs the commands on it: save, send,
 * check, print, XML view, export to file, correction and building a registry from the sheet. The
 * constructor subscribes to the open event, whose handler stores the sheet, mode and connection on
 * a background task and then calls Setup to build commands, the parameter catalog and the
 * renderer. ActualData is the shared read path: it returns the stored content in View mode or
 * before a visual form exists, and otherwise waits for the renderer's current content. Saves run
 * on a background task inside a unit-of-work scope, then run a follow-up action on the UI thread,
 * and the freeze indicator is lifted when they finish. Setting CanCloseDialog to true closes the
 * window and tears the instance down, and most error callbacks do exactly that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using System.Windows;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Pribevio.DAL;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions.Prism;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pribevio.LogicLayer.Activities;
using System.Windows.Forms;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Module.Factories;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.PrintDocuments.PDFService;
using Microsoft.Practices.Prism.ViewModel;
using LANBEREL.Utility.Services;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository;
using Pribevio.FormInfrastructure.TALMETRA;
using System.Threading;
using LANBEREL.TalmetraCore.Entities;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Pribevio.ControlRelationships.Services;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель представления документа "Электронный листок нетрудоспособности"
    /// </summary>
    public partial class PribevioDisabiltySheetViewModel: UIFreezeIndicatorViewModel, IPribevioDisabiltySheetViewModel
    {
        /// <summary>
        /// The sheet being shown. The open event sets it, and HandleSend replaces it with a
        /// reloaded instance. Save and check overwrite its Content stream in place.
        /// </summary>
        protected IDisabiltySheet _disabiltySheet;

        /// <summary>
        /// Connection taken from the open event. It is passed to the parameter catalog, to the
        /// registry factory and to the document opened by ShowRegistry.
        /// </summary>
        protected IConnection _connection;

        /// <summary>
        /// Backing field of DocumentName, compared before each assignment so that an unchanged
        /// title raises no notification.
        /// </summary>
        protected string _documentName;
        #region UIPresentation
        /// <summary>
        /// Режим просмотра
        /// </summary>
        protected ViewMode _viewMode;

        /// <summary>
        /// Информация о форме
        /// </summary>
        protected IPribevioFormInfo _formInfo;

        /// <summary>
        /// Интерфейс сервиса формирования pdf
        /// </summary>
        private readonly IPdfService _pdfService;

        /// <summary>
        /// Декоратор свойств
        /// </summary>
        protected IParamsCatalog<object> _formParamsCatalog;

        /// <summary>
        /// Фабрика формирования страниц с представлениями документов
        /// </summary>
        private readonly IFormRendererFactory<IPribevioFormInfo> _formRendererFactory;

        /// <summary>
        /// Страница представления документа
        /// </summary>
        private IFormRenderer _formRenderer;

        /// <summary>
        /// Готовность закрыть окно
        /// </summary>
        private bool _canClose;

        /// <summary>
        /// Визуальное представление формы
        /// </summary>
        protected UIElement _visualReportForm;
        #endregion //UIPresentation

        #region BusinessLayer
        /// <summary>
        /// Фасад сервисов бизнес-правил работы с документами
        /// </summary>
        protected IPribevioUoWService _uowService;

        /// <summary>
        /// Сервис DAL
        /// </summary>
        protected IPribevioDalFacade _dalFacade;

        /// <summary>
        /// Сервис оповещения компонентов системы
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Менеджер регионов приложения
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Фабрика создания хостов
        /// </summary>
        protected IHostContentFactory _hostFactory;

        /// <summary>
        /// Набор активностей задач ИУС ФСС
        /// </summary>
        protected IPribevioActivitiesSet _pribevioActivities;       

        /// <summary>
        /// Обработчик ошибок
        /// </summary>
        protected IErrorsHandlerService _errorsHandlerService;
        #endregion //BusinessLayer

        #region DataAccessLayer
        #endregion //DataAccesLayer

        #region Others
        /// <summary>
        /// Фабрика параметров документов
        /// </summary>
        protected IDocumentParamsCatalogFactory _paramsFactory;
        #endregion //Others

        #region Tasks
        protected CancellationToken _saveToken;
        #endregion //Tasks


        #region Services
        /// <summary>
        /// Обеспечивает доступ к источнику данных, из которого формируются списки форм, доступные для работы пользователю
        /// </summary>
        protected IPribevioFormInfoFacade _pribevioFormInfoFacade;

        /// <summary>
        /// Сервис определения пользователя в домене
        /// </summary>
        protected IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// Переменные системы
        /// </summary>
        protected IVariableResources _variableResources;
        private readonly IWorkersDictionary _workersDictionary;
        /// <summary>
        /// Used only by ShowRegistry to build a registry document from the sheet's current content.
        /// </summary>
        private readonly IRegistryCreatedFromElnFactory _registryCreatedFromElnFactory;
        /// <summary>
        /// Used by CheckHandle to check the sheet content. Its result is shown next to the relation
        /// check result.
        /// </summary>
        private readonly IPribevioTalmetraService _talmetraService;
        /// <summary>
        /// Supplies the check view that CheckHandle places in the check region.
        /// </summary>
        private readonly IPribevioViewFactory _viewFactory;

        /// <summary>
        /// Сервис работы с взаимосвязями между полями(профили)
        /// </summary>
        private readonly IControlRelationsService _controlRelationsService; 
        #endregion
        #region Initialize
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="pribevioFormInfoFacade">Обеспечивает доступ к источнику данных, из которого формируются списки форм, доступные для работы пользователю</param>
        /// <param name="formRendererFactory">Фабрика формирования страниц с представлениями документов</param>
        /// <param name="uowService">Фасад сервисов бизнес-правил работы с документами</param>
        /// <param name="dalFacade">Сервис DAL</param>
        /// <param name="regionManager">Менеджер регионов приложения</param>
        /// <param name="eventAggregator">Сервис оповещения компонентов системы</param>
        /// <param name="hostFactory">Фабрика создания хостов</param>
        /// <param name="errorsHandlerService">Обработчик ошибок</param>
        /// <param name="pribevioActivities">Набор активностей ИУС ФСС для работы с листками нетрудоспособности</param>
        /// <param name="paramsFactory">Фабрика параметров документов</param>
        /// <param name="freezeIndeicator">Интерфейс видимости перекрытия для представлений, управляемых данной моделью представления</param>
        /// <param name="pdfService">Интерфейс ислуги формирования pdf</param>
        /// <param name="dispatcherService">Объект-сервис для проксирования вызова в пользовательский поток</param>
        public PribevioDisabiltySheetViewModel(IPribevioFormInfoFacade pribevioFormInfoFacade, IFormRendererFactory<IPribevioFormInfo> formRendererFactory,
            IPribevioUoWService uowService, IPribevioDalFacade dalFacade,
            IRegionManager regionManager, IEventAggregator eventAggregator,
            IHostContentFactory hostFactory, IErrorsHandlerService errorsHandlerService,
            IPribevioActivitiesSet pribevioActivities,
            IDocumentParamsCatalogFactory paramsFactory,
            IUIFreezeIndicator freezeIndeicator, IPdfService pdfService,
            IDispatcherService dispatcherService,
            IWindowsIdentifyService windowsIdentifyService,
            IWorkersDictionary workersDictionary,
            IVariableResources variableResources,
            IRegistryCreatedFromElnFactory registryCreatedFromElnFactory,
            IPribevioTalmetraService talmetraService,
            IPribevioViewFactory viewFactory,
            IControlRelationsService controlRelationsService)
            : base(freezeIndeicator, dispatcherService)
        {
            _pribevioFormInfoFacade = pribevioFormInfoFacade;
            _formRendererFactory = formRendererFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _errorsHandlerService = errorsHandlerService;
            _pribevioActivities = pribevioActivities;

            _paramsFactory = paramsFactory;
            _pdfService = pdfService;
            _windowsIdentifyService = windowsIdentifyService;
            _workersDictionary = workersDictionary;
            _variableResources = variableResources;
            _registryCreatedFromElnFactory = registryCreatedFromElnFactory;
            _talmetraService = talmetraService;
            _viewFactory = viewFactory;
            _controlRelationsService = controlRelationsService;

            // The dialog requests are created before SubscribeEvents runs, because the open
            // handler's callback and every command later raise or close through them.
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();
            ConfirmExportDialog = new UserDialogRequest();

            // The open event stays subscribed until CleanViewModel runs, so each live instance
            // handles every PribevioOpenDisabiltySheetEvent until its window is allowed to close.
            SubscribeEvents();
        }

        /// <summary>
        /// Деструктор
        /// </summary>
        ~PribevioDisabiltySheetViewModel()
        {
        } 
        #endregion //Initialize

        #region ViewProperties
        /// <summary>
        /// Запрос пользователю
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        /// <summary>
        /// Запрос информации пользователю
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }
        /// <summary>
        /// Запрос сообщения об ошибке
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }
        /// <summary>
        /// Запрос о подтверждении закрытия окна без сохранения
        /// </summary>
        public UserDialogRequest ConfirmCloseDialog { get; private set; } 
        /// <summary>
        /// Запрос о подтверждении экспорта с предварительным сохранением
        /// </summary>
        public UserDialogRequest ConfirmExportDialog { get; private set; }

        /// <summary>
        /// Сохранять ли представление в регионе после ухода с него
        /// </summary>
        public bool KeepAlive
        {
            // False tells the region not to keep this view after navigation leaves it, so each
            // opening gets a fresh view and view model.
            get { return false; }
        }
        /// <summary>
        /// Вызывает действие подтверждения перехода к новой области
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <param name="continuationCallback"></param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is always allowed at once. Unsaved changes are handled only by the
            // Close command.
            continuationCallback(true);
        }
        /// <summary>
        /// Определяет является ли текущее представление подходящим для отображения в области перехода
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <returns></returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so the region reuses this instance for any navigation request aimed at
            // it.
            return true;
        }
        /// <summary>
        /// Действия при уходе от представления
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Действия при переходе к представлению
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Готовность закрыть окно электронного документа
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                // The value is stored and announced before cleanup, so the view sees the close
                // request even though CleanViewModel then drops DialogRequest and the visual form.
                _canClose = value;
                RaisePropertyChanged<bool>(() => CanCloseDialog);

                // Every assignment of true runs CleanViewModel, including repeated ones from
                // several error callbacks. Assigning false only updates the binding.
                if (_canClose)
                {
                    CleanViewModel();
                }
            }
        }
        /// <summary>
        /// Представление формы
        /// </summary>
        public UIElement VisualReportForm
        {
            get
            {
                return _visualReportForm;
            }
            protected set
            {
                _visualReportForm = value;
                RaisePropertyChanged<UIElement>(() => VisualReportForm);
            }
        }

        /// <summary>
        /// Заголовок представления документа
        /// </summary>
        public string DocumentName
        {
            get { return _documentName; }
            private set
            {
                // CreateRenderer assigns the same title on every render. After the first render
                // the value is equal, so opening and then correcting raises only one notification.
                if (_documentName == value)
                {
                    return;
                }
                _documentName = value;
                RaisePropertyChanged<string>(() => DocumentName);
            }
        }
        #endregion //ViewProperties

        #region Commands
        /// <summary>
        /// Конфигурация команд
        /// </summary>
        private void ConfigureCommands()
        {
            // Print, XmlView and ExportToFile use plain commands whose can-execute methods always
            // return true, so they stay enabled in every mode and state.
            _commands["Print"] = new DelegateCommand(HandlePrint, CanPrint);
            // SaveAndClose and Save differ only in the CloseAfterSave flag given to HandleSave.
            // Both are enabled by CanSave.
            _commands["SaveAndClose"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(()=>HandleSave() , ()=> CanSave));
            _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => HandleSave(false), () => CanSave));
            // Send is enabled under the same mode and state rules as Save, and it always saves
            // before sending.
            _commands["Send"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSend, () => CanHandleSend));
            _commands["XmlView"] = new DelegateCommand(HandleXmlView, CanHandleXmlView);
            _commands["ExportToFile"] = new DelegateCommand(OnExportToFile, CanHandleExportToFile);
            // ShowRegistry has no can-execute check, so it stays available in View mode too.
            _commands["ShowRegistry"] = new DelegateCommand(ShowRegistry);

            // Close asks for confirmation only when the form is editable, has changes and may
            // still be saved. In every other case it closes at once and discards nothing, because
            // there is nothing savable.
            _commands["Close"] = new DelegateCommand(() =>
            {
                // Published with a null payload before any decision, so listeners are told even
                // when closing is later confirmed or declined.
                _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(null);
                // HasChanges reads FormChanged, which outside View mode needs a renderer. The
                // check comes after the mode test, so View mode never touches the renderer here.
                if (_viewMode != ViewMode.View && HasChanges() && CanSave)
                    ConfirmCloseDialog.Raise(
                            CommandInfo.GetInfo(
                                    "utility:OKCommand", 
                                    () => 
                                    { 
                                        // OK saves with the default CloseAfterSave of true, so the
                                        // window closes through HandleClose only after the save
                                        // has committed.
                                        HandleSave(); 
                                    }
                            ),
                            CommandInfo.GetInfo(
                                    "utility:CancelCommand",
                                    () =>
                                    {
                                        // Cancel closes without saving and drops the form's edits.
                                        CanCloseDialog = true;
                                    }
                            )
                   );
                else
                    CanCloseDialog = true;
            });

            // Correct is enabled only in View mode for Demo or ForMl sheets. HandleCorrect
            // switches to Edit mode, which disables it again.
            _commands["CorrectCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCorrect, CanCorrect));

            _commands["Check"] = new DelegateCommand(CheckHandle);

            // Commands is re-announced because the entries are replaced each time a sheet is
            // opened, and bindings must pick up the new command objects.
            RaisePropertyChanged<ICommandCollection>(() => Commands);
        }

        /// <summary>
        /// Проверка документа
        /// </summary>
        private void CheckHandle()
        {
            // The check runs synchronously on the calling thread. Its error callback does nothing,
            // so a failed check leaves the window open.
            var createCheckAction = _errorsHandlerService.CreateAction(this, "CheckHandle", "Проверка", () => { }, () =>
            {
                //Формирование контента для считывания с него ЭЛН
                if (_viewMode != ViewMode.View)
                {
                    // In edit modes the stored stream is replaced with the form's current bytes so
                    // that both checks see unsaved edits. This rewrites the entity in memory only,
                    // and nothing is committed here.
                    _disabiltySheet.Content.SetLength(0);
                    _disabiltySheet.Content.WriteData(ActualData);
                }
                //Выполнение проверки ЭЛН
                ITalmetraResult talmetraCheckResult = _talmetraService.Check(_disabiltySheet.Content);

                // Relation rules are checked against the sheet entity itself, after its content
                // was refreshed above.
                var relationsCheckResult = _controlRelationsService.CheckRelationsFor(_disabiltySheet);

                //Формирование view и viewmodel для ЭЛН
                var checkView = _viewFactory.GetChecksView();
                // Both results go to one view model, so a single view shows the Talmetra check and
                // the relation check together.
                checkView.ViewModel.SetCheckResults(talmetraCheckResult, relationsCheckResult);
                // The region is cleared first so that repeated checks replace the previous result
                // view instead of stacking views.
                _regionManager.ClearRegionSafely("pribevio:ElnCheckRegion");
                _regionManager.AddToRegion("pribevio:ElnCheckRegion", checkView);
            });

            // CreateAction only builds the wrapped delegate, and nothing runs until this call.
            createCheckAction();

        }

        /// <summary>
        /// Проверка доступности обработки команды "Экспорт в файл"
        /// </summary>
        /// <returns></returns>
        private bool CanHandleExportToFile()
        {
            return true;
        }
        /// <summary>
        /// Обработчик команды "Экспорт в файл"
        /// </summary>
        private void OnExportToFile()
        {
            // Export writes stored data, so unsaved edits must be saved first. Without changes, or
            // in View mode where FormChanged is false, export starts at once.
            if (FormChanged)
                ConfirmExportDialog.Raise(
                    "Перед экспортом будет выполнено сохранение. Продолжить?",
                    CommandInfo.GetInfo(
                                    "utility:OKCommand",
                                    () =>
                                    {
                                        // The OK action saves without closing the window and
                                        // passes HandleExportToFile as the save callback. No
                                        // cancel action is given, so declining leaves everything
                                        // as it was.
                                        HandleSave(false, () => 
                                        {
                                            HandleExportToFile();
                                        });
                                    }
                    )
                );                
            else
                HandleExportToFile();
        }
        /// <summary>
        /// Обеспечивает действия для экспорта файла
        /// </summary>
        private void HandleExportToFile()
        {
            // This is the Windows Forms save dialog, so the method must run on a thread that can
            // show a modal dialog.
            SaveFileDialog sfDialog = new SaveFileDialog();
            sfDialog.Title = "Экспорт электронного листка нетрудоспособности";
            // The suggested name comes from the current ELN form's name creator, fed with the
            // sheet's ImUid parameter and today's date, not with the sheet's own version.
            string suggestedFileName = _pribevioFormInfoFacade.GetActualForm(FormType.ELN)
                .NameCreator.CreateFormName(
                                new ParamsCatalog<FormNameCreateParams>()
                                                .AddParameter(FormNameCreateParams.ImUid, _formParamsCatalog.GetParameter(FormParams.Pribevio.ImUid))
                                                .AddParameter(FormNameCreateParams.DocDate, DateTime.Today)
                );
            sfDialog.FileName = suggestedFileName;

            // Any result other than OK, such as a cancelled dialog, ends the export with no side
            // effects.
            if (sfDialog.ShowDialog() == DialogResult.OK)
            {
                //Формирование действия экспорта
                var exportActivity = _pribevioActivities.GetExportDisabiltySheetActivity(
                                                        new List<IDisabiltySheet>() { _disabiltySheet },
                                                        sfDialog.FileName);


                //Формирование контроллера отображения прогресса выполнения
                var toRun = new Dictionary<IActivity, Action>();
                // The export activity has an empty completion action, so nothing is refreshed in
                // this view model afterwards.
                toRun.Add(exportActivity, new Action(() => { }));

                //Формирование хоста
                var host = _hostFactory.CreateHost();
                // The host is shown through DialogRequest before navigation, because
                // RequestNavigate targets the host's region by name.
                DialogRequest.Raise(host);
                //Переход на представление
                _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

                //Оповещение представления контроллера о начале запуска активности экспорта документа
                _eventAggregator.GetEvent<ActivityRunReportingEvent>()
                    .Publish(new ActivityRunReportingEventArg("Экспорт ЭЛН", "ЭЛН экспортированы", toRun));
            }
        }
        /// <summary>
        /// Запись содержимого в файл
        /// </summary>
        /// <param name="filename">Имя файла</param>
        /// <param name="content">Содержимое</param>
        private void SaveContentToFile(string filename, Byte[] content)
        {
            if (content.Length != 0)
            {
                File.WriteAllBytes(filename, content);
            }
        }

        /// <summary>
        /// Проверка доступности обработки команды "Печать"
        /// </summary>
        /// <returns></returns>
        private bool CanPrint()
        {
            return true;
        }

        /// <summary>
        /// Обработчик команды "Печать"
        /// </summary>
        private void HandlePrint()
        {
            // The error callback closes this window and tells the progress view to close as well.
            var printAction = _errorsHandlerService.CreateAction(this, "HandlePrint", "Печать листка нетрудоспособности", "Не удалось напечатать листок нетрудоспособности", () =>
            {
                CanCloseDialog = true;
                _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
            },
            () =>
            {
                Byte[] actualDocumentContent = null;

                // ActualData may ask the renderer for content, so it is read through the
                // dispatcher, and the captured variable is filled before the pdf call.
                _dispatcherService.ExecuteInUIThread(() => { actualDocumentContent = ActualData; });

                // The key pairs "PRIBEVIO" with form type and version. Form type A with version 3 gives
                // "A_3".
                var composedKey = new CompoundKey<string>("PRIBEVIO", string.Format("{0}_{1}", _formInfo.PribevioFormType, _formInfo.Version));

                // The pdf service gets the current form content, including unsaved edits, so
                // printing needs no save.
                _pdfService.GetPdfAndOpen(actualDocumentContent, composedKey, null);
            });

            printAction();
   
        }

        /// <summary>
        /// Проверка доступности обработки команды "Просмотр в формате XML"
        /// </summary>
        /// <returns></returns>
        private bool CanHandleXmlView()
        {
            return true;
        }

        /// <summary>
        /// Обработчик команды "Просмотр в формате XML"
        /// </summary>
        private void HandleXmlView()
        {
            // On error only this window closes, because no progress view is involved.
            var createHost = _errorsHandlerService.CreateAction(this, "HandleXmlView", "Отображение XML-вида листка нетрудоспособности", "Не удалось XML-вид листка нетрудоспособности.", () => { CanCloseDialog = true; }, () =>
            {
                // The XML view model receives a snapshot of ActualData taken now, so later edits
                // in the form do not show up in an XML view that is already open.
                var viewModel = new PribevioXmlDocumentViewModel(ActualData, _viewMode, _pdfService);
                var xmlDocumentView = new PribevioXmlDocumentView(viewModel);
                var host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);

                // The view is registered with the host's region so that the region creates it when
                // the host region appears.
                _regionManager.RegisterViewWithRegion(host.RegionName, () => xmlDocumentView);
            });

            createHost();
            
        }

        /// <summary>
        /// Проверка возможности отправки
        /// </summary>
        private bool CanHandleSend
        {
            get
            {
                // View mode blocks sending whatever the sheet state is.
                if (_viewMode == ViewMode.View)
                {
                    return false;
                }
                // A null sheet makes each comparison compare null with a state value, which is
                // false, so the command stays disabled until a sheet is loaded. The eight states
                // match CanSave exactly.
                return _disabiltySheet?.State == DisabiltySheetState.Demo
                            || _disabiltySheet?.State == DisabiltySheetState.ForMl
                            || _disabiltySheet?.State == DisabiltySheetState.SentForMl
                            || _disabiltySheet?.State == DisabiltySheetState.AlreadyNumbered
                            || _disabiltySheet?.State == DisabiltySheetState.New
                            || _disabiltySheet?.State == DisabiltySheetState.MlNotCreated
                            || _disabiltySheet?.State == DisabiltySheetState.Recorded
                            || _disabiltySheet?.State == DisabiltySheetState.Appended;
            }
        }

        /// <summary>
        /// Обработчик команды "Отправить"
        /// </summary>
        private void HandleSend()
        {
            // Freeze is lifted in SaveDocument's continuation, whether or not the save succeeds.
            _freezeIndeicator.Freeze();
            // Sending starts only in the after-save action, so a failed save never sends. The
            // stored content sent is therefore the just-saved form.
            SaveDocument(() => 
            {
                // The error callback closes the window and the progress view together.
                var createSendPribevioDocumentAction = _errorsHandlerService.CreateAction(this, "HandleSend", "Отправка листка нетрудоспособности", "Не удалось отправить листок нетрудоспособности", () =>
                {
                    CanCloseDialog = true;
                    _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
                },
                () =>
                {
                    //Формирование хоста
                    var host = _hostFactory.CreateHost();
                    DialogRequest.Raise(host);
                    //Переход на представление
                    _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

                    //Формирование действия отправки ЭЛН
                    var sendDisabiltySheet = _pribevioActivities.GetSendDisabiltySheetsActivity(new List<IDisabiltySheet>() { _disabiltySheet });
                    //Формирование контроллера отображения прогресса выполнения
                    var toRun = new Dictionary<IActivity, Action>() { { sendDisabiltySheet, () => { } } };

                    var eventArg = new ActivityRunReportingEventArg("Отправка листка нетрудоспособности", "Отправка листка нетрудоспособности успешно завершена", toRun);
                    // This runs when the progress view closes. The sheet is reloaded with content
                    // in a new scope, because the send activity changes it outside this view
                    // model.
                    eventArg.AfterProgressViewClosed = () =>
                    {
                        using (var scope = _uowService.GetScope())
                        {
                            // The reloaded entity replaces the field, so all later commands and
                            // can-execute checks see the state written by the send.
                            _disabiltySheet = _dalFacade.Repositories.DisabiltySheetRepository.Reload(_disabiltySheet, _dalFacade.Includes.DisabiltyIncludesSet.LoadContent);

                            // The window closes only for a completed send whose sheet is not
                            // Appended. For example, a completed send that left the sheet Recorded
                            // closes the window, while an Appended sheet stays open for more
                            // sending.
                            if (sendDisabiltySheet.RunningStatus == ActivityRunningStatus.Completed && _disabiltySheet.State != DisabiltySheetState.Appended)
                            {
                                HandleClose();
                            }

                        }
                    };

                    //Оповещение представления контроллера о начале запуска активности отправки документа
                    _eventAggregator.GetEvent<ActivityRunReportingEvent>()
                        .Publish(eventArg);
                });

                // Runs inside the after-save action, which SaveDocument executes on the UI thread.
                createSendPribevioDocumentAction();
            }
                );
        }

        /// <summary>
        /// Проверка доступности обработки команды "Сохранить"
        /// </summary>
        /// <returns></returns>
        private bool CanSave
        {
            get
            {
                // View mode blocks saving. Saving also needs one of the eight editable states
                // listed below.
                if (_viewMode == ViewMode.View)
                {
                    return false;
                }
                // A null sheet yields false for every comparison, so saving stays disabled until a
                // sheet is loaded.
                return _disabiltySheet?.State == DisabiltySheetState.Demo
                        || _disabiltySheet?.State == DisabiltySheetState.ForMl
                        || _disabiltySheet?.State == DisabiltySheetState.SentForMl
                        || _disabiltySheet?.State == DisabiltySheetState.AlreadyNumbered
                        || _disabiltySheet?.State == DisabiltySheetState.New
                        || _disabiltySheet?.State == DisabiltySheetState.MlNotCreated
                        || _disabiltySheet?.State == DisabiltySheetState.Recorded
                        || _disabiltySheet?.State == DisabiltySheetState.Appended;
            }
        }

        /// <summary>
        /// Обработчик команды "Сохранить"
        /// </summary>
        private void HandleSave(bool CloseAfterSave = true, Action saveCallBack = null)
        {
            // Freeze is lifted by SaveDocument's continuation once the save task ends, whether it
            // succeeded or not.
            _freezeIndeicator.Freeze();
            SaveDocument(() =>
            {
                // CloseAfterSave is false for Save and export, true for SaveAndClose and for the
                // confirmation in Close.
                if (CloseAfterSave)
                {
                    HandleClose();
                };
            });
            if (saveCallBack.IsNotNull()) saveCallBack();
        }

        /// <summary>
        /// Writes the current form content into the sheet and saves it on a background task.
        /// afterSaveAction then runs on the UI thread only if the commit went through.
        /// </summary>
        private void SaveDocument(Action afterSaveAction)
        {
            // Content is taken on the calling thread before the task starts, because ActualData
            // may wait on the renderer.
            Byte[] actualContent = ActualData;
            var saved = false;

            _saveToken = new CancellationToken();

            // The task body is a CreateAction wrapper whose callback closes the window. The
            // continuation below checks the saved flag rather than the task status.
            Task.Factory.StartNew( _errorsHandlerService.CreateAction(this, "SaveDocument", "Сохранение листка нетрудоспособности", "Не удалось сохранить листок нетрудоспособности. Начало", () => { CanCloseDialog = true; },
                    () =>
                {
                    using (var unitOfWorkScope = _uowService.GetScope())
                    {
                        // The stream is rewound and truncated, so the new content replaces the old
                        // bytes completely instead of being merged with a longer previous tail.
                        _disabiltySheet.Content.Position = 0;
                        _disabiltySheet.Content.SetLength(0);
                        // The state is updated inside the same scope before Save, so the new state
                        // and the new content are committed together.
                        SetStatus();
                        _disabiltySheet.Content.WriteData(actualContent);
                        // Rewound after writing so that later readers of Content start at the
                        // first byte.
                        _disabiltySheet.Content.Position = 0;
                        _dalFacade.Repositories.DisabiltySheetRepository.Save(_disabiltySheet);
                        // Nothing reaches the store unless Commit runs. Leaving the using block
                        // without it ends the scope uncommitted.
                        unitOfWorkScope.Commit();
                    }
                    // Set only after Commit returns. The continuation uses it to tell a finished
                    // save from a body that failed inside the wrapper.
                    saved = true;
                }
                ), _saveToken).ContinueWith(t =>
                {
                    try
                    {
                        // A failed save is reported by the error handler; afterSaveAction is skipped.
                        if(t.IsCanceled || !saved)
                        {
                            return;
                        }

                        // afterSaveAction is marshalled to the UI thread and wrapped once more, so
                        // its own failure closes the window instead of escaping.
                        _dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "SaveDocument", "Сохранение листка нетрудоспособности", "Не удалось сохранить листок нетрудоспособности. Продолжение", () => { CanCloseDialog = true; }, afterSaveAction));
                    }
                    finally
                    {
                        // Unfreeze runs in finally on the UI thread, balancing the Freeze in
                        // HandleSave and HandleSend even when the save was skipped or the
                        // follow-up failed.
                        _dispatcherService.ExecuteInUIThread(() => { _freezeIndeicator.UnFreeze(); });
                    }
                });
        }

        /// <summary>
        /// Отображение реестра на основе ЭЛН
        /// </summary>
        private void ShowRegistry()
        {
            // Runs on a background task. This CreateAction call has no separate error-message
            // argument, and its callback closes the window.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "Формирование реестра", "Не удалось Сформировать реестр", () => { CanCloseDialog = true; }, () =>
            {

                Byte[] _eln = null;
                // ActualData is read through the dispatcher because the renderer's content is
                // fetched from UI-thread code.
                _dispatcherService.ExecuteInUIThread(() => { _eln = ActualData; });

                // The registry is built from the current form content, including unsaved edits,
                // the sheet's version and the same connection.
                var registry = _registryCreatedFromElnFactory.Create(_eln, _connection, _disabiltySheet.Version);

                // A null registry ends the command without a message or any view.
                if (registry != null)
                {
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        //Создание хоста
                        var host = _hostFactory.CreateHost();
                        DialogRequest.Raise(host);

                        //Переход
                        _regionManager.RequestNavigate(host.RegionName, ViewNames.PribevioDocumentView);

                        // The open event is published after navigation is requested. It passes the
                        // new registry in Edit mode with this sheet's connection.
                        _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Publish(new PribevioOpenDocumentEvent()
                        {
                            Document = registry,
                            Mode = ViewMode.Edit,
                            Connection = _connection
                        });

                    });
                }

            }));

        }

        /// <summary>
        /// Исправление
        /// </summary>
        private void HandleCorrect()
        {
            // The mode changes before the form is redrawn, so CreateRenderer builds an editable
            // renderer and ActualData starts reading from the form.
            _viewMode = ViewMode.Edit;
            // Re-queries command availability so that Correct turns off and Save and Send can turn
            // on for the new mode.
            CommandManager.InvalidateRequerySuggested();
            _freezeIndeicator.Freeze();
            // Rendering waits on the renderer task, so it runs off the UI thread to keep the
            // freeze overlay responsive.
            Task.Factory.StartNew(new Action(ShowFormForCorrection));
        }
        /// <summary>
        /// Перерисовывает форму в режиме исправления и снимает блокировку, поставленную HandleCorrect.
        /// </summary>
        private void ShowFormForCorrection()
        {
            try
            {
                // Rebuilds the renderer from stored content. Edits made in a previous edit session
                // are not carried over unless they were saved.
                DisplaySheet();
            }
            finally
            {
                // Always returns to the UI thread to unfreeze, even if rendering throws.
                _dispatcherService.ExecuteInUIThread(() => { _freezeIndeicator.UnFreeze(); });
            }
        }

        /// <summary>
        /// Проверка возможности исправления
        /// </summary>
        private bool CanCorrect()
        {
            // Only viewed sheets in Demo or ForMl state can be corrected. A null sheet yields
            // false.
            return (_viewMode == ViewMode.View && (_disabiltySheet?.State == DisabiltySheetState.Demo || _disabiltySheet?.State == DisabiltySheetState.ForMl));
        }
        #endregion //Commands

        /// <summary>
        /// Подписка на события
        /// </summary>
        private void SubscribeEvents()
        {
            // A strong subscription, released only by UnSubscribeEvents, which runs when the
            // window is allowed to close.
            _eventAggregator.GetEvent<PribevioOpenDisabiltySheetEvent>().Subscribe(HandleViewDisabiltySheet);
        }

        /// <summary>
        /// Отписка от событий
        /// </summary>
        private void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<PribevioOpenDisabiltySheetEvent>().Unsubscribe(HandleViewDisabiltySheet);
        }
        /// <summary>
        /// Обработчик события "Открыть ЭЛН"
        /// </summary>
        /// <param name="arg"></param>
        private void HandleViewDisabiltySheet(PribevioOpenDisabiltySheetEvent arg)
        {

            // Rendering happens on a background task, so the overlay stays up while the sheet is
            // loaded.
            _freezeIndeicator.Freeze();

            //Отображение листка нетрудоспособности
            Task.Factory.StartNew(
                _errorsHandlerService.CreateAction(this, "HandleViewDocument", "Открытие листка нетрудоспособности", "Не удалось открыть листок нетрудоспособности", () => { CanCloseDialog = true; },
                () =>
                {
                    // Sheet, mode and connection must be stored before Setup, because the
                    // parameter catalog and the renderer read all three.
                    _disabiltySheet = arg.DisabiltySheet;
                    _viewMode = arg.Mode;
                    _connection = arg.Connection;
                    // The error callback closes the window if any step of Setup fails.
                    Setup();
                }),
                TaskCreationOptions.AttachedToParent
            );
        }
 
        /// <summary>
        /// Выполнить настройку представлдения документа
        /// </summary>
        private void Setup()
        {
            // The parameter catalog is built before DisplaySheet, because CreateRenderer passes it
            // to the renderer factory.
            ConfigureCommands();
            ConfigureParamsCatalog();
            DisplaySheet();
        }

        /// <summary>
        /// Отобразить лист нетрудоспособности
        /// </summary>
        private void DisplaySheet()
        {
            // Blocks the current thread until the renderer exists, which is why callers run this
            // on a background task.
            Task<IFormRenderer> createRendererTask = CreateRenderer();
            Task.WaitAll(new Task[] { createRendererTask });
            // The renderer is stored here, but the visual form is created on the UI thread. Until
            // it arrives, ActualData keeps returning stored content.
            SetRenderer(createRendererTask.Result);
        }
        /// <summary>
        /// Выполнить настройку рендера
        /// </summary>
        /// <param name="renderer">Рендер</param>
        private void SetRenderer(IFormRenderer renderer)
        {
            _formRenderer = renderer;
            // The visual element must be created on the UI thread, so only this step is
            // dispatched.
            _dispatcherService.ExecuteInUIThread(() => 
            {
                VisualReportForm = _formRenderer.GetVisualForm();
            });
        }
        /// <summary>
        /// Создать рендер
        /// </summary>
        /// <returns></returns>
        private Task<IFormRenderer> CreateRenderer()
        {
            DocumentName = "Электронный листок нетрудоспособности";            
            // The form description follows the sheet's own version, so older sheets render with
            // their matching form. HandlePrint later reads this field.
            _formInfo = _pribevioFormInfoFacade.GetFormByTypeAndVersion(FormType.ELN, _disabiltySheet.Version);

            // View and Edit both render from the stored bytes. The mode passed in decides whether
            // the form is editable.
            switch(_viewMode)
            {
                case ViewMode.View:
                case ViewMode.Edit:
                    {
                        return _formRendererFactory.CreateRenderer(_formInfo, _formParamsCatalog, _viewMode, _disabiltySheet.Content.ReadAllBytes());
                    }
            }

            return null;
        }

        /// <summary>
        /// Конфигурация фабрики параметров
        /// </summary>
        private void ConfigureParamsCatalog()
        {
            // The catalog receives a delegate instead of bytes, so every read gets the current
            // content through ActualData.
            _formParamsCatalog = _paramsFactory.CreateCatalog(() => ActualData, _connection, _disabiltySheet);
        }

        /// <summary>
        /// Имеет ли лист внесённые изменения
        /// </summary>
        /// <returns>Результат</returns>
        private bool HasChanges()
        {
            // Used by Close to decide whether to ask for confirmation.
            return FormChanged;
        }

        /// <summary>
        /// Обработка закрытия формы ЭЛН
        /// </summary>
        private void HandleClose()
        {
            // Listeners refresh their sheet lists before this window closes, so saved or sent
            // changes show up there.
            _eventAggregator.GetEvent<RefreshDisabilitySheetsEvent>().Publish(new Object());

            CanCloseDialog = true;
        }

        /// <summary>
        /// Очистка модели представления документа от ресурсоёмких объектов
        /// </summary>
        private void CleanViewModel()
        {
            // Unsubscribing first stops this instance from reacting to later open events once its
            // window is closing.
            UnSubscribeEvents();
            // Clearing the visual form makes ActualData fall back to the stored content from now
            // on.
            VisualReportForm = null;
            DialogRequest = null;

            if (_formRenderer != null)
            {
                // Only renderers that implement IDisposable are disposed. Either way the reference
                // is dropped.
                if (_formRenderer is IDisposable)
                {
                    ((IDisposable)_formRenderer).Dispose();
                }
                _formRenderer = null;
            }

            // The check region is removed by name, so the next opened sheet starts with a fresh
            // region.
            _regionManager.Regions.Remove("pribevio:ElnCheckRegion");

            System.GC.Collect();
        }

        /// <summary>
        /// Были ли изменения в форме
        /// </summary>
        private bool FormChanged
        {
            get
            {
                // View mode never reports changes, so Close and export skip their confirmations
                // there.
                if (_viewMode == ViewMode.View)
                {
                    return false;
                }

                // Outside View mode this needs a renderer. It is set by DisplaySheet during
                // opening.
                return _formRenderer.FormHasChanged;
            }
        }

        /// <summary>
        /// Загрузка формы завершена
        /// </summary>
        private bool IsFormLoadComplete
        {
            get { return _formRenderer != null && _formRenderer.IsLoadComplete; }
        }

        /// <summary>
        /// Получение актуальных данных
        /// </summary>
        private Byte[] ActualData
        {
            get
            {
                // View mode, or a form whose visual is not yet built or was cleared, gives the
                // stored stream's bytes and ignores the renderer.
                if (_viewMode == ViewMode.View || VisualReportForm == null)
                {
                    return _disabiltySheet.Content.ReadAllBytes();
                }
                // Blocks the caller until the renderer gives its content. Callers on background
                // threads reach this through the dispatcher.
                Task<Byte[]> getDocumentContentTask = _formRenderer.GetDocumentContent();
                Task.WaitAll(new Task[] { getDocumentContentTask });
                return getDocumentContentTask.Result;
            }
        }

        /// <summary>
        /// Установка статуса
        /// </summary>
        private void SetStatus()
        {
            // These five states fold into New when saved. For example, a Demo or AlreadyNumbered
            // sheet is stored as New.
            if (_disabiltySheet.State == DisabiltySheetState.Demo
                || _disabiltySheet.State == DisabiltySheetState.ForMl
                || _disabiltySheet.State == DisabiltySheetState.MlNotCreated
                || _disabiltySheet.State == DisabiltySheetState.AlreadyNumbered
                || _disabiltySheet.State == DisabiltySheetState.New)
            {
                _disabiltySheet.State = DisabiltySheetState.New;
                return;
            }

            // Every other state, such as SentForMl, Recorded or Appended, is stored as Recorded
            // after a save.
            _disabiltySheet.State = DisabiltySheetState.Recorded;
        }

    }
}
