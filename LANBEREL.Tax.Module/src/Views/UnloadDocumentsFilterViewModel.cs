/*
 * Backs a dialog for exporting tax documents to a folder, where the user picks a target path, a
 * date range, an optional reporting form and the document kinds to export. The constructor stores
 * its services, registers the commands and loads the sorted form list. Configure must then supply
 * the connection and routes that the export uses. The Unload command validates the inputs through
 * the shared errors object and builds an unload activity from the current state. It then raises
 * DialogRequest with a new host, navigates that host to the progress view and publishes an
 * ActivityRunReportingEvent carrying the activity.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LANBEREL.Tax.Module.Views
{
    public class UnloadDocumentsFilterViewModel : WithCommandsViewModel, IUnloadDocumentsFilterViewModel
    {
        #region Fields

        private bool _canCloseDialog;

        private readonly ICreateReportService _createReportService;

        private readonly IShellExecuteHelper _executeHelper;

        private readonly IEventAggregator _eventAggregator;

        private readonly ITaxUoWService _uowService;

        private readonly ITaxDalFacade _dalfacade;

        private readonly IFormSchemasFacade _schemasFacade;

        /// <summary>
        /// Source of the reporting forms listed in FormsCollection.
        /// </summary>
        private readonly IFormSchemasFacade _formsFacade;

        private readonly ITaxDocumentExporter _taxDocumentExporter;

        private readonly ITaxActivitiesSet _activitiesSet;

        private readonly IRegionManager _regionManager;

        private readonly IHostContentFactory _hostFactory;

        private readonly IViewModelErrorsInfo _errorsInfo;

        private IEnumerable<ITaxReportingInfo> _formsCollection;

        private ITaxReportingInfo _selectedForm;

        private String _unloadDocumentsPath;
        private Boolean _canUnloadMain;

        private Boolean _canUnloadPdo;

        private Boolean _canUnloadIop;

        private Boolean _canUnloadKop;

        private Boolean _canUnloadUoo;

        private Boolean _canUnloadIov;

        private DateTime? _startDate;

        private DateTime? _endDate;

        /// <summary>
        /// Both this field and _routes are set only by Configure and passed unchanged to the unload
        /// activity; they stay null if Configure was not called first.
        /// </summary>
        private IConnection _connection;

        private IEnumerable<ITaxRoute> _routes;

        #endregion

        #region Properties

        /// <summary>
        /// Passed as the last argument to GetUnloadDocumentsActivity; it starts as true and raises
        /// no change notification.
        /// </summary>
        public bool IsXml { get; set; } = true;

        #endregion

        #region Constructors

        public UnloadDocumentsFilterViewModel(ICreateReportService createReportService,
                                       IShellExecuteHelper executeHelper,
                                       IFormSchemasFacade formsFacade,
                                       IEventAggregator eventAggregator,
                                       ITaxUoWService uowService,
                                       ITaxDalFacade dalfacade,
                                       IFormSchemasFacade schemasFacade,
                                       ITaxDocumentExporter taxDocumentExporter,
                                       ITaxActivitiesSet activitiesSet,
                                       IRegionManager regionManager,
                                       IHostContentFactory hostFactory,
                                       IViewModelErrorsInfo errorsInfo)
        {
            _createReportService = createReportService;
            _executeHelper = executeHelper;
            _formsFacade = formsFacade;
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalfacade = dalfacade;
            _schemasFacade = schemasFacade;
            _taxDocumentExporter = taxDocumentExporter;
            _activitiesSet = activitiesSet;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _errorsInfo = errorsInfo;

            // Created once here; UnloadCommandHandle raises it with the progress host.
            DialogRequest = new CanCloseUserDialogRequestt();

            ConfigureCommands();
            // At construction _selectedForm is still null, so SetupFormsCollection only fills and
            // sorts the list and restores no selection.
            SetupFormsCollection();
        }
        #endregion

        #region INotifyPropertyChanged

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Set to true by a successful unload or by Cancel; the setter raises a notification each
        /// time, even when the value is unchanged.
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        #endregion
        public ReportFormat ChoosenMode { get; set; }

        public UserDialogRequest InfoDialogMessage { get; private set; }

        /// <summary>
        /// Only stores the values for the next unload; it neither reloads forms nor resets the
        /// filter fields.
        /// </summary>
        public void Configure(IConnection connection, IEnumerable<ITaxRoute> routes)
        {
            _connection = connection;
            _routes = routes;
        }
        #region Коллекция форм
        public IEnumerable<ITaxReportingInfo> FormsCollection
        {
            get { return _formsCollection; }
            private set
            {
                _formsCollection = value;
                RaisePropertyChanged(() => FormsCollection);
            }
        }
        /// <summary>
        /// Выбранная форма
        /// </summary>
        public ITaxReportingInfo SelectedForm
        {
            get { return _selectedForm; }
            set
            {
                _selectedForm = value;
                RaisePropertyChanged(() => SelectedForm);
            }
        }
        #endregion

        /// <summary>
        /// Must be non-blank to pass ValidateView; the folder browser can fill it, or the user can
        /// type it.
        /// </summary>
        public String UnloadDocumentsPath
        {
            get { return _unloadDocumentsPath; }
            set
            {
                _unloadDocumentsPath = value;
                RaisePropertyChanged(() => UnloadDocumentsPath);
            }
        }

        public Boolean CanUnloadMain
        {
            get { return _canUnloadMain; }
            set
            {
                _canUnloadMain = value;
                RaisePropertyChanged(() => CanUnloadMain);
            }
        }
        public Boolean CanUnloadPdo
        {
            get { return _canUnloadPdo; }
            set
            {
                _canUnloadPdo = value;
                RaisePropertyChanged(() => CanUnloadPdo);
            }
        }
        public Boolean CanUnloadIop
        {
            get { return _canUnloadIop; }
            set
            {
                _canUnloadIop = value;
                RaisePropertyChanged(() => CanUnloadIop);
            }
        }
        public Boolean CanUnloadKop
        {
            get { return _canUnloadKop; }
            set
            {
                _canUnloadKop = value;
                RaisePropertyChanged(() => CanUnloadKop);
            }
        }
        public Boolean CanUnloadUoo
        {
            get { return _canUnloadUoo; }
            set
            {
                _canUnloadUoo = value;
                RaisePropertyChanged(() => CanUnloadUoo);
            }
        }
        public Boolean CanUnloadIov
        {
            get { return _canUnloadIov; }
            set
            {
                _canUnloadIov = value;
                RaisePropertyChanged(() => CanUnloadIov);
            }
        }

        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
            }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
            }
        }

        /// <summary>
        /// Error and the indexer read from _errorsInfo, which ValidateView fills, so the bindings
        /// show whatever the last validation recorded.
        /// </summary>
        public String Error => _errorsInfo.Error;

        public string this[string columnName] => _errorsInfo[columnName];

        #region Methods

        #region private

        private void ConfigureCommands()
        {
            // ValidateView returns true when it finds errors, so unloading and closing happen only
            // on a clean result. CanCloseDialog is set only after UnloadCommandHandle has
            // returned. Every command is wrapped in AntiClickerCommandWrapper.
            _commands["UnloadCommand"] = new AntiClickerCommandWrapper(new DelegateCommand(() =>
             {
                 var res = ValidateView();

                 if (!res)
                 {
                     UnloadCommandHandle();
                     CanCloseDialog = true;
                 }
             }));

            // Cancel only marks the dialog closable; it calls no callback and leaves the filter
            // values as they are.
            _commands["Cancel"] = new AntiClickerCommandWrapper(new DelegateCommand(() =>
              {
                  CanCloseDialog = true;
              }));

            _commands["OpenDialogCheckPath"] = new AntiClickerCommandWrapper(new DelegateCommand(OpenDialogCheckPathHandle));
        }
        /// <summary>
        /// Валидация
        /// </summary>
        /// <returns></returns>
        private bool ValidateView()
        {
            // Cleared first, so an error from an earlier attempt disappears once the user has
            // corrected it.
            _errorsInfo.Clear();
            var hasErrors = false;
            if (UnloadDocumentsPath.IsNullEmptyOrWhiteSpace())
            {
                _errorsInfo[() => UnloadDocumentsPath] = "Необходимо указать путь";
                hasErrors = true;
            }
            // When no document kind is checked, the same message is attached to all six check
            // boxes so that each of them shows the error.
            if (!CanUnloadIop && !CanUnloadIov && !CanUnloadKop && !CanUnloadPdo && !CanUnloadUoo && !CanUnloadMain)
            {
                _errorsInfo[() => CanUnloadIop] = "Необходимо выбрать одно из значений";
                _errorsInfo[() => CanUnloadIov] = "Необходимо выбрать одно из значений";
                _errorsInfo[() => CanUnloadKop] = "Необходимо выбрать одно из значений";
                _errorsInfo[() => CanUnloadPdo] = "Необходимо выбрать одно из значений";
                _errorsInfo[() => CanUnloadUoo] = "Необходимо выбрать одно из значений";
                _errorsInfo[() => CanUnloadMain] = "Необходимо выбрать одно из значений";
                hasErrors = true;
            }
            // Raised for every validated property whether or not errors were found, so bindings
            // re-read the indexer and errors cleared above also vanish from the view.
            RaisePropertyChanged(() => UnloadDocumentsPath);
            RaisePropertyChanged(() => CanUnloadIop);
            RaisePropertyChanged(() => CanUnloadIov);
            RaisePropertyChanged(() => CanUnloadKop);
            RaisePropertyChanged(() => CanUnloadPdo);
            RaisePropertyChanged(() => CanUnloadUoo);
            RaisePropertyChanged(() => CanUnloadMain);
            // True means validation failed, the opposite of a usual IsValid result.
            return hasErrors;
        }
        /// <summary>
        /// Открываем диалог выбора директории
        /// </summary>
        private void OpenDialogCheckPathHandle()
        {
            // A WinForms folder browser that opens at the current path when one is set. The path
            // changes only on OK, so cancelling keeps the old value.
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (UnloadDocumentsPath != null)
                folderBrowserDialog.SelectedPath = UnloadDocumentsPath;

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                UnloadDocumentsPath = folderBrowserDialog.SelectedPath;
        }
        /// <summary>
        /// Настраивает коллекцию форм.
        /// </summary>
        private void SetupFormsCollection()
        {
            // Saves the selected form's Identifier, replaces the list with the forms sorted by
            // Identifier, then selects the form with that Identifier again. If none matches, the
            // selection becomes null. The backing field is set directly and a single notification
            // is raised afterwards.
            var forms = _formsFacade.GetReportingInfos();
            var selectedFormIdentifier = _selectedForm?.Identifier;
            FormsCollection = forms.OrderBy(f => f.Identifier).ToList();
            if (selectedFormIdentifier != null)
            {
                _selectedForm =
                    FormsCollection.FirstOrDefault(f => f.Identifier == selectedFormIdentifier);
                RaisePropertyChanged(() => SelectedForm);
            }
        }
        /// <summary>
        /// Обработчик команды выгрузки.
        /// </summary>
        private void UnloadCommandHandle()
        {
            // Each checked box adds one DocumentContentType, and CanUnloadUoo maps to Ivs.
            // CanUnloadMain adds no type and goes to the activity as a separate boolean. For
            // example, with Iop and Uoo checked and Main unchecked, the list is [Iop, Ivs] and the
            // flag is false.
            var docTypes = new List<DocumentContentType>();
            if (CanUnloadIop)
            {
                docTypes.Add(DocumentContentType.Iop);
            }
            if (CanUnloadIov)
            {
                docTypes.Add(DocumentContentType.Iov);
            }
            if (CanUnloadKop)
            {
                docTypes.Add(DocumentContentType.Kop);
            }
            if (CanUnloadPdo)
            {
                docTypes.Add(DocumentContentType.Pdo);
            }
            if (CanUnloadUoo)
            {
                docTypes.Add(DocumentContentType.Ivs);
            }
            
            // Null start or end dates are passed on as they are, and a missing SelectedForm gives
            // a null Knd. The dates are not checked against each other.
            var activity = _activitiesSet.GetUnloadDocumentsActivity(_connection, _routes, _startDate, _endDate, docTypes,
                CanUnloadMain, SelectedForm?.Knd, UnloadDocumentsPath, IsXml);



            // The activity is paired with a null Action in the dictionary that the event carries.
            var dict = new Dictionary<IActivity, Action> { { activity, null } };

            // The host is created and raised through DialogRequest, its region is navigated to the
            // progress view, and only then is the event carrying the activity published.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            // The event carries a title, a success message and the activity dictionary.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>()
                            .Publish(new ActivityRunReportingEventArg("Выгрузка документов",
                                "Выгрузка документов прошла успешно", dict));

        }
        #endregion

        #endregion
    }
}
