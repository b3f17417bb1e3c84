/*
 * Presents one stored accountant report: its description, creation date and file name, with
 * commands to view the XML content in a hosted dialog and to export it to a file. The document
 * arrives through ViewAccountantReportEvent, which is subscribed when the view is navigated to.
 * The commands therefore read _document only after that event has been handled. Closing is
 * signalled by setting CanCloseDialog to true, which GoBack does and which each command passes to
 * the document errors handler service as its first delegate. The second delegate holds the
 * command's own logic, and the service also gets a title and failure text.
 */
using System;
using System.ComponentModel;
using System.IO;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Fsgs.Module.Views
{
    public class AccountantReportViewModel : WithCommandsViewModel, IAccountantReportViewModel
    {
        #region Поля

        private readonly IRegionManager _regionManager;
        private readonly IPdfService _pdfService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IErrorsHandlerService _errorsDocumentHandlerService;
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly IHostContentFactory _hostFactory;
        /// <summary>
        /// Host created for the XML view; replaced on each XmlView call.
        /// </summary>
        private BaseCanCloseContent _host;

        private bool _canClose;
        private string _fileIdentifier;
        private string _creationDate;
        private string _description;
        private Stream _documentContent;

        /// <summary>
        /// Set only by HandleViewAccountantReportEvent, so it is null until that event arrives.
        /// </summary>
        IDocument _document;
        #endregion

        // данные для отображения

        public string Description {
            get
            {
                return _description;
            }
            set
            {
                // The setter raises PropertyChanged on every assignment, even when the value is
                // unchanged, so bound controls refresh after each event.
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        public string FileIdentifier
        {
            get
            {
                return _fileIdentifier;
            }
            set
            {
                _fileIdentifier = value;
                RaisePropertyChanged(() => FileIdentifier);
            }
        }

        public string CreationDate
        {
            get
            {
                return _creationDate;
            }
            set
            {
                _creationDate = value;
                RaisePropertyChanged(() => CreationDate);
            }
        }


        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }

        // Взаимодействовие

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Setting it to true asks the dialog to close; bindings learn of it through
        /// PropertyChanged.
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        // Кеширование вьюшек

        public bool KeepAlive { get { return false; } }


        #region Конструкторы

        public AccountantReportViewModel(
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IErrorsHandlerService errorsHandlerService,
            IErrorsHandlerService errorsDocumentHandlerService,
            IHostContentFactory hostFactory,
            IPdfService pdfService)
        {
            _regionManager = regionManager;
            _pdfService = pdfService;
            _eventAggregator = eventAggregator;
            _errorsHandlerService = errorsHandlerService;
            _errorsDocumentHandlerService = errorsDocumentHandlerService;
            _hostFactory = hostFactory;

            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            ConfigureCommands();
        }
        #endregion

        #region Commands
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away from this view is never vetoed.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for any navigation request to the view
            // instead of creating a new one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            SubscribeEvents();
        }

        private void ConfigureCommands()
        {
            // Both can-execute checks return true, so XmlView and ExportToFile are always enabled.
            _commands["XmlView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView, CanXmlView));
            _commands["ExportToFile"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleExportToFile, CanHandleExportToFile));
            _commands["GoBack"] = new DelegateCommand(() =>
                {
                    CanCloseDialog = true;
                });
        }

        #region Просмотр в виде дерева
        private bool CanXmlView()
        {
            return true;
        }

        /// <summary>
        /// Opens the document's XML content read-only in a new host dialog.
        /// </summary>
        private void OnXmlView()
        {
            _errorsDocumentHandlerService.CreateAction(this, "OnXmlView",
                "Отображение XML-вида документа",
                "Не удалось отобразить XML-вид документа.",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    IFsgsXmlDocumentViewModel viewModel = new FsgsXmlDocumentViewModel(_document.Content, FormInfrastructure.ViewMode.View, _pdfService);
                    FsgsXmlDocumentView view = new FsgsXmlDocumentView(viewModel);

                    // The host must exist before its RegionName can be used, so it is created and
                    // raised as a dialog first. The view is then registered with that region
                    // through a factory returning the single instance built above.
                    _host = _hostFactory.CreateHost();
                    DialogRequest.Raise(_host);

                    _regionManager.RegisterViewWithRegion(_host.RegionName, () => view);
                }).Invoke();
        }

        #endregion

        #region Экспорт документа

        private bool CanHandleExportToFile()
        {
            return true;
        }

        /// <summary>
        /// Asks for a target path, prefilled with the document's file name, and writes the content
        /// there. A null content stream shows an error instead, and a cancelled dialog writes
        /// nothing and shows no message.
        /// </summary>
        private void HandleExportToFile()
        {
            _errorsDocumentHandlerService.CreateAction(this, "HandleExportToFile",
                "Экспорт документа",
                "Не удалось экспортировать документа.",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.Title = Text.ExportSaveDialogTitle;
                    var docContent = _document.Content;
                    if (docContent != null)
                    {
                        saveDialog.FileName = _fileIdentifier;
                        bool? res = saveDialog.ShowDialog();

                        // ShowDialog returns null or false when the user closes or cancels, so
                        // both count as not saving.
                        if (res.HasValue && res.Value)
                        {
                            string filename = saveDialog.FileName;
                            SaveStreamToFile(filename, docContent);
                            InfoDialog.Raise(Text.ExportSuccess);
                        }
                    }
                    else
                    {
                        ErrorDialog.Raise(Text.NoFileContent);
                    }
                }).Invoke();
        }
        #endregion

        #endregion

        #region private methods

        /// <summary>
        /// Сохраняет контент документа из стрима заданного именованного документа в файл.
        /// </summary>
        /// <param name="filename">Имя файла.</param>
        /// <param name="stream">Стрим, из которого читается контент.</param>
        private void SaveStreamToFile(string filename, Stream stream)
        {
            // A zero-length stream creates no file.
            if (stream.Length != 0)
            {
                stream.Position = 0;

                // File.Create overwrites any file already at that path; the stream length is used
                // as the buffer size.
                using (var fileStream = File.Create(filename, (int)stream.Length))
                {
                    stream.StreamCopyTo(fileStream);

                    fileStream.Close();
                    // The document's own content stream stays open and is rewound, so a second
                    // export or an XML view of the same document can read it again.
                    stream.Position = 0;
                }
            }
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ViewAccountantReportEvent>().Subscribe(HandleViewAccountantReportEvent);
        }

        private void HandleViewAccountantReportEvent(ViewAccountantReportEvent obj)
        {
            // Copies the document's fields into the bound properties; the date is shown in the
            // current culture's short date format.
            _document = obj.Document;
            Description = _document.Description;
            CreationDate = _document.CreateDate.ToShortDateString();
            FileIdentifier = _document.FileName;
        }

        #endregion
    }
}
