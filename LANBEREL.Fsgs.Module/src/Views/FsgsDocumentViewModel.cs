/*
 * ViewDocumentEvent drives all state: each event clears the report and the saved content, then
 * either renders an existing document's content or builds a new report. Save keeps _document,
 * _report, _metaForm and _connection in step, and records the XML it writes in _savedContent.
 * Close compares the report against _savedContent to decide whether to ask before closing. Send
 * saves first when a report exists, then publishes ActivityRunReportingEvent with the send
 * activity and sets CanCloseDialog only after the progress view has closed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Xml;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportName;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Module.Factories;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.WpfFormEngine;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Shows a statistical report in its form: the form is found from the document's content
    /// when the document arrives with <see cref="ViewDocumentEvent"/>. Without a document (a new
    /// report) the form of the event's summary is loaded and an empty report is built in it; the
    /// report is saved as a draft of the event's connection and can be sent from here.
    /// </summary>
    public class FsgsDocumentViewModel : WithCommandsViewModel, IFsgsDocumentViewModel
    {
        private readonly IFormControllerBuilder _controllerBuilder;
        private readonly IFsgsFormDetectService _formDetectService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMetaFormRepository _metaFormRepository;
        private readonly IMetaFormUIGenerator<Func<FrameworkElement>> _uiGenerator;
        private readonly IDocumentParamsCatalogFactory _paramsCatalogFactory;
        private readonly IReportNameFactory _reportNameFactory;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsActivitiesSet _activitiesSet;
        private readonly IFsgsReportingStatisticRepository _reportingStatistic;
        private readonly IWindowsIdentifyService _windowsIdentifyService;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private IDocument _document;
        private IConnection _connection;
        /// <summary>
        /// Only CreateReport sets this. Save reads its name and version for a new draft and uses it
        /// for the file name.
        /// </summary>
        private IMetaForm _metaForm;
        /// <summary>
        /// This is null for documents opened from content and set only by CreateReport, which
        /// enables Save and the unsaved-changes check in Close.
        /// </summary>
        private IStatisticalReport _report;
        /// <summary>
        /// The mode comes from the event; View mode disables Send.
        /// </summary>
        private ViewMode _viewMode;
        private bool _canCloseDialog;
        /// <summary>
        /// Holds the XML string of the last save, or null after each new event; Close compares the
        /// current report's XML with it.
        /// </summary>
        private string _savedContent;
        private FrameworkElement _visualReportForm;
        private string _reportName;
        private string _version;
        private bool _isBusy;

        public FsgsDocumentViewModel(IEventAggregator eventAggregator, IFormControllerBuilder controllerBuilder, IFsgsFormDetectService formDetectService,
            IMetaFormRepository metaFormRepository, IMetaFormUIGenerator<Func<FrameworkElement>> uiGenerator, IDocumentParamsCatalogFactory paramsCatalogFactory,
            IReportNameFactory reportNameFactory, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IFsgsActivitiesSet activitiesSet,
            IFsgsReportingStatisticRepository reportingStatistic, IWindowsIdentifyService windowsIdentifyService, IRegionManager regionManager,
            IHostContentFactory hostFactory)
        {
            _controllerBuilder = controllerBuilder;
            _formDetectService = formDetectService;
            _eventAggregator = eventAggregator;
            _metaFormRepository = metaFormRepository;
            _uiGenerator = uiGenerator;
            _paramsCatalogFactory = paramsCatalogFactory;
            _reportNameFactory = reportNameFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _activitiesSet = activitiesSet;
            _reportingStatistic = reportingStatistic;
            _windowsIdentifyService = windowsIdentifyService;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmCloseDialog = new UserDialogRequest();
            // Save's CanExecute is true only while a report built here exists, so a document
            // opened from its content cannot be saved.
            _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => Save(), () => _report != null));
            _commands["Send"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(Send,
                () => _viewMode != ViewMode.View && _connection != null && (_report != null || _document != null)));
            _commands["Close"] = new DelegateCommand(Close);
            // Prism's default subscription holds this handler by weak reference, and it receives
            // every ViewDocumentEvent published.
            eventAggregator.GetEvent<ViewDocumentEvent>().Subscribe(OnViewDocument);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmCloseDialog { get; private set; }

        public FrameworkElement VisualReportForm
        {
            get { return _visualReportForm; }
            private set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        public string ReportName
        {
            get { return _reportName; }
            private set
            {
                _reportName = value;
                RaisePropertyChanged(() => ReportName);
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public string Version
        {
            get { return _version; }
            private set
            {
                _version = value;
                RaisePropertyChanged(() => Version);
            }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Returning false lets the region drop this view when it navigates away.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        private void OnViewDocument(ViewDocumentEvent arg)
        {
            var document = arg.Document;
            _document = document;
            _connection = arg.Connection;
            _viewMode = arg.ViewMode;
            // The report and saved content are cleared before either branch, so state from a
            // previous document never reaches Save or Close.
            _report = null;
            _savedContent = null;
            if (document == null)
            {
                CreateReport(arg.MetaFormSummary);
                return;
            }
            ReportName = document.Description;
            Version = document.Version;
            // Without content nothing is rendered, and VisualReportForm keeps its current value,
            // while the name and version are already updated.
            if (document.Content.IsNull() || document.Content.Length == 0)
                return;
            // IsBusy brackets form detection and building; the finally clears it even if either
            // step throws.
            IsBusy = true;
            try
            {
                // The form name is detected from the content stream, and an empty name renders
                // nothing.
                var formName = _formDetectService.GetFormName(document.Content);
                if (!string.IsNullOrEmpty(formName))
                {
                    // The form is built with an empty params catalog and the content's bytes. The
                    // cast uses as, so a result that is not a FrameworkElement becomes null.
                    VisualReportForm = _controllerBuilder.Build().CreateForm(formName, new ParamsCatalog<object>(), document.Content.ReadAllBytes()) as FrameworkElement;
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// An empty report in the form of the summary: the form's builder stamps it with the
        /// form's code and version and fills its title from the connection's company.
        /// </summary>
        private void CreateReport(IMetaFormSummary summary)
        {
            // _metaForm is kept because Save needs its name and version.
            _metaForm = _metaFormRepository.GetBySummary(summary);
            _report = new StatReportImplementation(new StatisticalReportXML());
            ReportName = _metaForm.Name;
            Version = _metaForm.Version;
            // BuildUI returns a factory that is invoked at once. The params catalog comes from
            // _connection, which OnViewDocument set before calling here.
            VisualReportForm = _uiGenerator.BuildUI(_metaForm, _report, ViewMode.CreateNew, _paramsCatalogFactory.CreateCatalog(_connection))();
        }

        /// <summary>
        /// Writes the report into its draft, made on the first save as a report of the connection.
        /// </summary>
        private void Save()
        {
            // isNew is fixed before the scope opens, so the counter step after the commit still
            // knows whether the draft was created here.
            var isNew = _document == null;
            using (var scope = _uowService.GetScope())
            {
                if (isNew)
                {
                    _document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                        .CreationDate(DateTime.Now)
                        .ForConnection(_connection)
                        .Done();
                    _document.RelatedConnectionIdentifier = _connection.Identifier;
                    _document.ContentType = ContentType.Xml;
                    _document.Type = DocumentType.Report;
                    _document.Description = _metaForm.Name;
                    _document.Version = _metaForm.Version;
                    _document.IsDirty = true;
                    _document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
                }
                // File name, period and year are refreshed on every save, because the report's
                // fields can change between saves.
                _document.FileName = _reportNameFactory.GetReportName(_connection, _report, _metaForm);
                _document.PeriodCode = _report.Period;
                int year;
                // A year that does not parse, such as "2x", leaves the document's Year as it was.
                if (int.TryParse(_report.Year, out year))
                    _document.Year = year;
                // The old content is cleared before the new XML is written into the same stream.
                _document.ClearContent();
                // CloseOutput false keeps the document's stream open after the writer is disposed,
                // so the Position reset and the repository save can still use it. The XML is
                // written in code page 1251.
                using (var writer = XmlWriter.Create(_document.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251), CloseOutput = false }))
                {
                    var content = _report.SaveToXml();
                    content.WriteTo(writer);
                    // The recorded value uses the same ToString form that Close builds, so an
                    // unchanged report compares as equal.
                    _savedContent = content.ToString();
                }
                // The stream is rewound so the repository reads the content from the start.
                _document.Content.Position = 0;
                _dalFacade.Repositories.DocumentRepository.Save(_document);
                scope.Commit();
            }
            // The dirty counter grows only on a first save, and only after the commit.
            if (isNew)
                _reportingStatistic.IncrementCounter(_connection, CounterType.Dirty);
            // This is published on every save so the tree recounts for the connection's company.
            _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection.Company);
        }

        /// <summary>
        /// Saves a new or changed report, then sends the draft with the progress shown in a dialog;
        /// the document closes when the progress does.
        /// </summary>
        private void Send()
        {
            // Only a report built here is saved first; a stored document is sent as it was loaded.
            if (_report != null)
                Save();
            var host = _hostFactory.CreateHost();
            // A new host is shown and navigated to the progress view before the send activity is
            // published.
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            // The send activity maps to an empty callback, so nothing extra runs after it.
            var activities = new Dictionary<IActivity, Action>
            {
                { _activitiesSet.GetExpressStatisticalSendActivity(_document, _connection), () => { } }
            };
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Отправка отчета", "Отчет отправлен", activities)
                {
                    AfterProgressViewClosed = () => CanCloseDialog = true
                });
        }

        /// <summary>
        /// A report not saved as it stands asks first: OK saves it and closes, Cancel closes without
        /// saving.
        /// </summary>
        private void Close()
        {
            // The current XML is compared with the last saved string. A report that was never
            // saved has _savedContent null, so closing it always asks first; a document opened
            // from content has no report and closes at once.
            if (_report != null && _report.SaveToXml().ToString() != _savedContent)
            {
                ConfirmCloseDialog.Raise(
                    CommandInfo.GetInfo("utility:OKCommand", () => { Save(); CanCloseDialog = true; }),
                    CommandInfo.GetInfo("utility:CancelCommand", () => CanCloseDialog = true));
                return;
            }
            CanCloseDialog = true;
        }
    }
}
