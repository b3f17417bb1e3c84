/*
 * Shows the details of one electronic disability sheet and exposes the commands that act on it.
 * SetDisabiltySheet stores the sheet in a field that every handler reads, then raises change
 * notifications for the Can* flags, each computed from the sheet's State. Send, export, request
 * again and send request create a host dialog, raise it through DialogRequest and navigate its
 * region to the progress report view. They then publish an ActivityRunReportingEvent carrying the
 * activities to run, and most also publish RefreshDisabilitySheetsEvent when the progress view
 * closes. Edit, correct and view open the sheet form in a modal host and hand over the sheet
 * through PribevioOpenDisabiltySheetEvent. Print reloads the sheet with its content and passes the
 * bytes to the PDF service.
 */
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Constants;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представляет модель представления, которая отображает детальную
    /// информацию об ЭЛН сотрудника.
    /// </summary>
    public class PribevioDisabilitySheetDetailsViewModel : WithCommandsViewModel, IPribevioDisabilitySheetDetailsViewModel
    {
        #region Поля

        /// <summary>
        /// Сервис содержащий методы доступа к ФСС БД.
        /// </summary>
        protected IPribevioDalFacade _pribevioDal;

        /// <summary>
        /// Сервис обмена сводками о сотруднице
        /// </summary>
        protected IExchangeSummaryService _infoService;

        /// <summary>
        /// Сервис запуска дейсвтий выполняемых в UI потоке.
        /// </summary>
        private readonly Action<Action> _runInUI;

        private readonly ICryptoService _cryptoService;

        /// <summary>
        /// Агрегатор событий.
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Unit of Work сервис.
        /// </summary>
        protected IPribevioUoWService _pribevioUowService;

        /// <summary>
        /// Окружение модуля ФСС.
        /// </summary>
        protected IPribevioModuleEnvironment _moduleEnvironment;        

        /// <summary>
        /// Регион менеджер.
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Фабрика контейнеров.
        /// </summary>
        protected IHostContentFactory _hostFactory;

        /// <summary>
        /// Сервис хендлинга ошибок.
        /// </summary>
        private IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Фасад сервиса печати.
        /// </summary>
        protected IPrintFacade _printFacade;

        /// <summary>
        /// Набор активностей.
        /// </summary>
        private readonly IPribevioActivitiesSet _activities;

        /// <summary>
        /// Сервис работы с информацией о формах.
        /// </summary>
        private readonly IPribevioFormInfoFacade _formInfoFacade;

        /// <summary>
        /// Used only by HandlePrint, which passes it the sheet's content bytes and a template key
        /// built from the form type and version.
        /// </summary>
        private readonly PrintDocuments.PDFService.IPdfService _pdfService;
        
        /// <summary>
        /// The sheet every command acts on, null until SetDisabiltySheet is called. HandlePrint
        /// replaces it with a reloaded copy whose content is loaded. While it is null, CanDelete,
        /// CanExport and CanPrint are true and every other Can* flag is false.
        /// </summary>
        private IDisabiltySheet _currentDisabiltySheet;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Создает экземпляр класса PribevioDisabilitySheetDetailsViewModel.
        /// </summary>
        /// <param name="eventAggregator">Агрегатор событий.</param>        
        /// <param name="pribevioDal">Доступ к базе ФСС.</param>
        /// <param name="pribevioUowService">Сервис UoW ФСС.</param>
        /// <param name="regionManager">Регион менеджер.</param>
        /// <param name="hostFactory">Фабрика контейнреов.</param>
        /// <param name="moduleEnv">Окружение модуля ФСС.</param>         
        /// <param name="errorsHandlerService">Сервер хендлинга ошибок.</param>
        /// <param name="infoService">Сервис обмена сводками о сотруднице.</param>
        /// <param name="reportingStatistic">Работа со статистикой 1С.</param>
        /// <param name="variableResources">Работа с переменными окружения.</param>        
        /// <param name="printFacade">Фасад сервиса печати.</param>
        /// <param name="activities">Набор активностей.</param>
        [InjectionConstructor]
        public PribevioDisabilitySheetDetailsViewModel(
            IEventAggregator eventAggregator, IPribevioDalFacade pribevioDal, IPribevioUoWService pribevioUowService, IRegionManager regionManager,
            IHostContentFactory hostFactory, IPribevioModuleEnvironment moduleEnv, IErrorsHandlerService errorsHandlerService,
            LANBEREL.Pribevio.LogicLayer.Services.IExchangeSummaryService infoService,
            LANBEREL.Pribevio.LogicLayer.ReportingStatistic.IPribevioReportingStatisticRepository reportingStatistic,
            LANBEREL.Repository.IVariableResources variableResources, LANBEREL.Infrastructure.Interface.Services.IPrintFacade printFacade,
            IPribevioActivitiesSet activities, ICryptoService cryptoService, IPribevioFormInfoFacade formInfoFacade,
            PrintDocuments.PDFService.IPdfService pdfService)
        {
            /// Параметры конструктора.
            this._eventAggregator = eventAggregator;
            this._pribevioDal = pribevioDal;
            this._pribevioUowService = pribevioUowService;
            this._moduleEnvironment = moduleEnv;
            this._regionManager = regionManager;
            this._hostFactory = hostFactory;
            this._infoService = infoService;
            this._errorsHandlerService = errorsHandlerService;
            this._cryptoService = cryptoService;
            this._formInfoFacade = formInfoFacade;
            this._pdfService = pdfService;

            ///Инициализация.
            this.DialogRequest = new CanCloseUserDialogRequestt();
            // ErrorDialog is raised by HandleShowError with the sheet's error text; DialogRequest
            // hosts every modal and progress view opened by the handlers.
            this.InfoDialog = new UserDialogRequest();
            this.ErrorDialog = new UserDialogRequest();
            this._printFacade = printFacade;
            this._activities = activities;

            // Passes the action as a Delegate to Invoke on the shared UI thread dispatcher.
            this._runInUI = (action) => Utility.WPF.UIThreadDispatcher.Instance.Invoke((Delegate)(action));

            this.SubscribeEvents();
            // Fills the inherited _commands dictionary, so these commands exist as soon as
            // construction ends.
            this.ConfigureCommands();
        }

        #endregion

        #region Методы

        /// <summary>
        /// The Can* flags are computed on each read rather than stored, so bound controls only
        /// re-read them when these notifications are raised. This method is called from
        /// SetDisabiltySheet.
        /// </summary>
        private void RaisCanExecuteChanged()
        {
            this.RaisePropertyChanged(() => CanCorrect);
            this.RaisePropertyChanged(() => CanDelete);
            this.RaisePropertyChanged(() => CanExport);
            this.RaisePropertyChanged(() => CanSend);
            this.RaisePropertyChanged(() => CanPrint);
            this.RaisePropertyChanged(() => CanEdit);
            this.RaisePropertyChanged(() => CanFill);
            this.RaisePropertyChanged(() => CanOpen);
            this.RaisePropertyChanged(() => CanRequestAgain);
            this.RaisePropertyChanged(() => CanShowError);
            this.RaisePropertyChanged(() => CanSendRequest);
        }

        #endregion

        #region Свойства        


        /// <summary>
        /// Служит для показа диалогового окна, позволяющего контролировать ту или иную ситуацию.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest
        {
            get;

            private set;
        }

        /// <summary>
        /// Возвращает модель уведомления для окна печати информации.
        /// </summary>        
        public UserDialogRequest InfoDialog
        {
            get;

            private set;
        }

        /// <summary>
        /// Возвращает модель уведомления для окна печати ошибки.
        /// </summary>     
        public UserDialogRequest ErrorDialog
        {
            get;

            private set;
        }

        /// <summary>
        /// Показывает, выполняется ли обработка данных в модели представления.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                // Constant false; no handler here marks the model as busy, and no change
                // notification is raised for this property.
                return false;
            }
        }

        #endregion

        #region IPribevioDisabiltySheetDetailsViewModel Members

        private void SubscribeEvents()
        {
        }

        /// <summary>
        /// Устанавливает отображаемое сообщение.
        /// </summary>
        /// <param name="disabiltySheet">Отображаемое сообщение.</param>
        public void SetDisabiltySheet(IDisabiltySheet disabiltySheet)
        {
            this._currentDisabiltySheet = disabiltySheet;

            // Comes after the assignment so that, when notified, the Can* getters read the new
            // sheet's state.
            this.RaisCanExecuteChanged();
        }

        #endregion

        #region IWithCommandsViewModel (Overrides)        

        /// <summary>
        /// Конфигурирует команды.
        /// </summary>
        private void ConfigureCommands()
        {
            // Each key maps to a parameterless DelegateCommand with no can-execute predicate, so
            // the commands themselves are always executable and availability is expressed only
            // through the Can* properties. The view command is stored under "ViewCommand", not
            // "View".
            this._commands["Edit"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleEdit);
            this._commands["Correct"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleCorrect);
            this._commands["Print"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandlePrint);
            this._commands["Send"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleSend);
            this._commands["Export"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleExport);
            this._commands["Delete"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleDelete);
            this._commands["RequestAgain"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleRequestAgain);
            this._commands["ShowError"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleShowError);
            this._commands["ViewCommand"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleView);
            this._commands["SendRequest"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.HandleSendRequest);
        }

        #endregion

        #region Обработчики команд

        /// <summary>
        /// Builds the same request activity as HandleRequestAgain from the sheet's Connection,
        /// WorkerSnils and Number. Unlike HandleRequestAgain, it publishes the list refresh on
        /// close whatever the outcome and does not navigate the desktop region. CanSendRequest
        /// allows it only for ESTDClosed.
        /// </summary>
        private void HandleSendRequest()
        {
            BaseCanCloseContent host = this._hostFactory.CreateHost();

            // The host is raised first, and its region, named by host.RegionName, is then
            // navigated to the progress report view before the activities are published.
            this.DialogRequest.Raise(host);

            this._regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);

            // Maps each activity to an action; here the action is an empty lambda, so nothing
            // extra is attached to the single request.
            var activities = new Dictionary<IActivity, Action>() {
                {
                    this._activities.GetRequestDisabiltySheetActivity(
                    this._currentDisabiltySheet.Connection,     
                    this._currentDisabiltySheet.WorkerSnils,
                    this._currentDisabiltySheet.Number), () =>
                        { } } };

            // The first string is the title and the second the success message shown for the run.
            var args = new ActivityRunReportingEventArg("Запрос листка нетрудоспособности", "Запрос листка нетрудоспособности успешно завершен",
                activities);            

            args.AfterProgressViewClosed = (() =>
            {
                // Runs once the progress view is closed and publishes a placeholder object so that
                // lists of sheets reload.
                this._eventAggregator.GetEvent<Module.Events.RefreshDisabilitySheetsEvent>().Publish(new object());
            });

            /// Запуск активности.

            this._eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(args);
        }

        private void HandleShowError()
        {
            // Reads ErrorText from the current sheet; CanShowError allows this only for
            // HasSignError and ServerError.
            ErrorDialog.Raise(this._currentDisabiltySheet.ErrorText);
        }

        /// <summary>
        /// Обрабатывает команду отображения данных по персоне ФСС сотрудника.
        /// </summary>
        private void HandleEdit()
        {
            // The modal host and form view are created first, and the sheet with its Edit mode is
            // delivered afterwards through the event.
            this.ShowModalView(Constants.ViewNames.PribevioDisabiltySheetView);

            _eventAggregator.GetEvent<PribevioOpenDisabiltySheetEvent>().Publish(new PribevioOpenDisabiltySheetEvent
            {
                DisabiltySheet = this._currentDisabiltySheet,
                Mode = LANBEREL.FormInfrastructure.ViewMode.Edit
            });
        }
              

        /// <summary>
        /// Обрабатывает команду удаления ЭЛН
        /// </summary>        
        private void HandleDelete()
        {
            // Delete and Commit run inside one read-write scope. The refresh below is published
            // only after the scope is disposed, and not at all if Delete or Commit throws, because
            // nothing catches here.
            using (var uow = this._pribevioUowService.GetReadWriteScope())
            {
                this._pribevioDal.Repositories.DisabiltySheetRepository.Delete(this._currentDisabiltySheet);

                uow.Commit();
            }

            this._eventAggregator.GetEvent<RefreshDisabilitySheetsEvent>().Publish(new object());
        }

        private void HandleExport()
        {
            // Unlike the other activity commands, nothing is shown until the user picks a file; a
            // cancelled dialog ends the method with no host, activity or event.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Экспорт электронного листка нетрудоспособности";
            // The default file name comes from the name creator of the ELN form matching the
            // sheet's Version. It is built from the connection's RegNumber and today's date, so
            // exporting the same sheet on another day suggests a different name.
            string id = this._formInfoFacade.GetFormByTypeAndVersion(LANBEREL.Pribevio.Repository.Enums.FormType.ELN, this._currentDisabiltySheet.Version)
                .NameCreator.CreateFormName(new Utility.Collections.ParamsCatalog<LANBEREL.FormInfrastructure.Enums.FormNameCreateParams>()
                .AddParameter(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.RegNumber, this._currentDisabiltySheet.Connection.RegNumber)
                .AddParameter(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.ClosingDate, DateTime.Today));
            saveFileDialog.FileName = id;

            if(saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The export activity takes a list, here holding only the current sheet, and the
                // path the user confirmed, which may differ from the suggested name.
                LANBEREL.Repository.Activities.IActivity expourtActivity = this._activities.GetExportDisabiltySheetActivity(
                    new List<LANBEREL.Pribevio.DAL.Entities.IDisabiltySheet>() { this._currentDisabiltySheet },
                    saveFileDialog.FileName);

                var activities = new Dictionary<IActivity, Action>();

                activities.Add(expourtActivity, () => { });

                BaseCanCloseContent host = this._hostFactory.CreateHost();

                this.DialogRequest.Raise(host);

                this._regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);

                // No AfterProgressViewClosed callback is set, so exporting does not trigger a list
                // refresh.
                var args = new ActivityRunReportingEventArg("Экспорт ЭЛН", "ЭЛН экспортированы", activities);

                /// Запуск активности

                this._eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(args);
            }
        }

        /// <summary>
        /// Wraps the single current sheet in a list for the send activity. CanSend allows this for
        /// Filled, HasSignError, WaitingForSigning and ServerError.
        /// </summary>
        private void HandleSend()
        {
            BaseCanCloseContent host = this._hostFactory.CreateHost();

            this.DialogRequest.Raise(host);

            this._regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);

            var activities = new Dictionary<IActivity, Action>() {
                { this._activities.GetSendDisabiltySheetsActivity(new List<LANBEREL.Pribevio.DAL.Entities.IDisabiltySheet>(new []{this._currentDisabiltySheet})), () => { } } };

            var args = new ActivityRunReportingEventArg("Отправка листка нетрудоспособности", "Отправка листка нетрудоспособности успешно завершена",
                activities);            

            // Publishes the refresh when the progress view closes, whether or not sending
            // succeeded.
            args.AfterProgressViewClosed = (() =>
            {
                this._eventAggregator.GetEvent<Module.Events.RefreshDisabilitySheetsEvent>().Publish(new object());
            });

            /// Запуск активности.

            this._eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(args);
        }

        private void HandleRequestAgain()
        {
            // Kept in a local so the close callback below can inspect the same activity's
            // RunningStatus after it has run.
            var requestActivity = this._activities.GetRequestDisabiltySheetActivity(
                    this._currentDisabiltySheet.Connection,
                    this._currentDisabiltySheet.WorkerSnils,
                    this._currentDisabiltySheet.Number);

            var host = this._hostFactory.CreateHost();

            this.DialogRequest.Raise(host);

            this._regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);

            var activities = new Dictionary<IActivity, Action>() {
                { requestActivity, () => { }
            } };

            var args = new ActivityRunReportingEventArg("Запрос ЭЛН", "ЭЛН получен",
                activities);
            
            args.AfterProgressViewClosed = (() =>
            {
                // Only a Completed request navigates the desktop region back to the sheet list and
                // refreshes it. For any other status, closing the progress view leaves the current
                // view as it is.
                if (requestActivity.RunningStatus == ActivityRunningStatus.Completed)
                {
                    _regionManager.RequestNavigate("inf:ServiceDesctopRegion", LANBEREL.Pribevio.Module.Constants.ViewNames.PribevioDisabiltySheetsListView);
                    this._eventAggregator.GetEvent<Module.Events.RefreshDisabilitySheetsEvent>().Publish(new object());
                }
            });

            /// Запуск активности.

            this._eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(args);
        }
        
        private void HandlePrint()
        {
            // The work is wrapped by the errors handler service with this model, the method name,
            // a title and a failure message; the first lambda is empty, the second does the
            // printing, and Invoke runs the created action.
            this._errorsHandlerService.CreateAction<PribevioDisabilitySheetDetailsViewModel>(
                    this, "HandlePrint", "Печать листка нетрудоспособности", "Не удалось напечатать листок нетрудоспособности",
                    () => { },
                    () => {

                        // The form definition is looked up by the sheet's Version before the
                        // reload; its PribevioFormType and Version form the template key below.
                        var formInfo = this._formInfoFacade.GetFormByTypeAndVersion(LANBEREL.Pribevio.Repository.Enums.FormType.ELN, this._currentDisabiltySheet.Version);

                        // Replaces _currentDisabiltySheet with a copy that has Content loaded,
                        // which the ReadAllBytes call below relies on; later commands also use
                        // this reloaded copy.
                        ReloadSheetWithContent();

                        // The key for the print template joins the PRIBEVIO form type and the form
                        // version with an underscore.
                        Utility.Common.ICompoundKey<string> docTypeKey = new Utility.Common.CompoundKey<string>(
                            "PRIBEVIO", string.Format("{0}_{1}", formInfo.PribevioFormType, formInfo.Version));

                        byte[] content = this._currentDisabiltySheet.Content.ReadAllBytes();
                        // Passes null for two arguments and false for two flags alongside the
                        // content bytes and the template key.
                        this._pdfService.GetPdfAndOpen(content, docTypeKey, null, null, false, false);
                    }).Invoke();
        }

        /// <summary>
        /// Обрабатывает команду редактирования данных по ЭЛН.
        /// </summary>
        private void HandleCorrect()
        {
            // Same steps and same Edit mode as HandleEdit; only availability differs, since
            // CanCorrect covers RequestAgainError and NeedReCorrecting.
            this.ShowModalView(Constants.ViewNames.PribevioDisabiltySheetView);

            _eventAggregator.GetEvent<PribevioOpenDisabiltySheetEvent>().Publish(new PribevioOpenDisabiltySheetEvent
            {
                DisabiltySheet = this._currentDisabiltySheet,
                Mode = LANBEREL.FormInfrastructure.ViewMode.Edit
            });
        }

        private void HandleView()
        {
            // Same flow as HandleEdit, but the form is opened in View mode.
            this.ShowModalView(Constants.ViewNames.PribevioDisabiltySheetView);

            _eventAggregator.GetEvent<PribevioOpenDisabiltySheetEvent>().Publish(new PribevioOpenDisabiltySheetEvent
            {
                DisabiltySheet = this._currentDisabiltySheet,
                Mode = LANBEREL.FormInfrastructure.ViewMode.View
            });
        }

        private bool IsState(LANBEREL.Pribevio.Repository.Enums.DisabiltySheetState state)
        {
            // The null-conditional makes an unset sheet compare as null, so the result is false
            // for every state. For example, with no sheet, IsState(ESTDClosed) is false and
            // CanExport becomes true.
            return this._currentDisabiltySheet?.State == state;
        }

        #endregion

        #region Свойства        

        /// <summary>
        /// True for RequestAgainError or NeedReCorrecting.
        /// </summary>
        public bool CanCorrect
        {
            get
            {                
                return this.IsState(DisabiltySheetState.RequestAgainError) || this.IsState(DisabiltySheetState.NeedReCorrecting);
            }
        }

        public bool CanDelete
        {
            get
            {
                // Constant true, even before a sheet is set.
                return true;
            }
        }

        public bool CanExport
        {
            get
            {                
                // True for every state except ESTDClosed, and also when no sheet is set.
                return !this.IsState(DisabiltySheetState.ESTDClosed);
            }
        }

        public bool CanSend
        {
            get
            {
                // Four states allow sending: Filled, HasSignError, WaitingForSigning and
                // ServerError.
                return this.IsState(DisabiltySheetState.Filled) 
                    || this.IsState(DisabiltySheetState.HasSignError)
                    || this.IsState(DisabiltySheetState.WaitingForSigning)
                    || this.IsState(DisabiltySheetState.ServerError);
            }
        }

        public bool CanPrint
        {
            get
            {                
                // Same rule as CanExport: everything but ESTDClosed, and true with no sheet.
                return !this.IsState(DisabiltySheetState.ESTDClosed);
            }
        }

        public bool CanEdit
        {
            get
            {
                // Mirrors CanSend, so editing and sending are allowed for exactly the same four
                // states.
                return this.CanSend;               
            }
        }

        public bool CanOpen
        {
            get
            {                
                // True for any of six states: HasMedicalDecision, HasReasonablenessCheckError,
                // Registred, ClosedSuccesfull, PreServerCheck and PreMedicalDecision.
                return this.IsState(DisabiltySheetState.HasMedicalDecision)
                    || this.IsState(DisabiltySheetState.HasReasonablenessCheckError)
                    || this.IsState(DisabiltySheetState.Registred)
                    || this.IsState(DisabiltySheetState.ClosedSuccesfull)
                    || this.IsState(DisabiltySheetState.PreServerCheck)
                    || this.IsState(DisabiltySheetState.PreMedicalDecision);
            }
        }

        public bool CanFill
        {
            get
            {                
                // True only while the sheet is InCreating.
                return this.IsState(DisabiltySheetState.InCreating);
            }
        }

        public bool CanRequestAgain
        {
            get
            {
                // True for nine states, including all four CanSend states, RequestAgainError and
                // NeedReCorrecting; ESTDClosed is excluded and handled by CanSendRequest.
                return this.IsState(DisabiltySheetState.HasMedicalDecision)
                    || this.IsState(DisabiltySheetState.HasReasonablenessCheckError)
                    || this.IsState(DisabiltySheetState.InCreating)
                    || this.IsState(DisabiltySheetState.Filled)
                    || this.IsState(DisabiltySheetState.NeedReCorrecting)
                    || this.IsState(DisabiltySheetState.RequestAgainError)
                    || this.IsState(DisabiltySheetState.HasSignError)
                    || this.IsState(DisabiltySheetState.WaitingForSigning)
                    || this.IsState(DisabiltySheetState.ServerError);
            }
        }

        public bool CanShowError
        {
            get
            {
                // True for the two states whose ErrorText HandleShowError shows: HasSignError and
                // ServerError.
                return this.IsState(DisabiltySheetState.HasSignError) 
                    || this.IsState(DisabiltySheetState.ServerError);
            }
        }

        public bool CanSendRequest
        {
            get
            {
                // True only for ESTDClosed, the one state in which CanExport and CanPrint are
                // false.
                return this.IsState(DisabiltySheetState.ESTDClosed);
            }
        }

        #endregion

        #region Переходные методы

        /// <summary>
        /// Shared by edit, correct and view. It creates a new host, raises it through DialogRequest
        /// and navigates its region to the named view; callers then publish the sheet to that view.
        /// </summary>
        private void ShowModalView(string viewName)
        {
            BaseCanCloseContent host = this._hostFactory.CreateHost();

            this.DialogRequest.Raise(host);

            this._regionManager.RequestNavigate(host.RegionName, viewName);
        }

        /// <summary>
        /// Commit is never called here; the read-write scope only frames the Reload, which uses the
        /// content include set so the returned sheet carries its Content.
        /// </summary>
        private void ReloadSheetWithContent()
        {
            using (var uow = this._pribevioUowService.GetReadWriteScope())
            {
                this._currentDisabiltySheet = this._pribevioDal.Repositories.DisabiltySheetRepository.Reload(this._currentDisabiltySheet, this._pribevioDal.Includes.DisabiltyIncludesSet.LoadContent);
            }
        }

        #endregion
    }
}
