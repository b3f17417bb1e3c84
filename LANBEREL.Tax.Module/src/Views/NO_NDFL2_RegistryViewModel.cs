/*
 * Shows a personal income tax registry document as a read-only HTML form, and prints it to PDF.
 * Initialize stores the catalog and document, picks the HTML template from the document version,
 * and builds the renderer on a background task; SetRenderer then creates the visual form on the UI
 * thread. Print reads the renderer's current content and passes it with a schema key to the print
 * facade. Close only raises CanCloseDialog so the host can close the dialog. Print depends on
 * Initialize having finished, since ActualData reads _formRenderer.
 */
using System;
using System.Windows;
using System.Linq.Expressions;

using System.Threading.Tasks;


using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;

using Microsoft.Practices.Prism.Commands;

using LANBEREL.FormInfrastructure;

using LANBEREL.Tax.LogicLayer;
using LANBEREL.PrintDocuments.PDFService;

using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.FormInfrastructure.FormRendering;

using LANBEREL.Utility.Collections;

using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;

using LANBEREL.Utility.Common;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using System.Windows.Controls;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.FormInfrastructure.NameCreators;

namespace LANBEREL.Tax.Module.Views
{
    internal class NO_NDFL2_RegistryViewModel : UIFreezeIndicatorViewModel, INO_NDFL2_RegistryViewModel, INotifyCanCloseChanged
    {
        private ITaxPrintFacade _printFacade;
        private readonly IHtmlFormRendererFactory _htmlFormRendererFactory;

        private bool _canClose;
        private IFormRenderer _formRenderer;
        private UIElement _visualReportForm;
        private IErrorsHandlerService _errorsHandlerService;
        private IParamsCatalog<object> _catalog;
        private IDocument _document;

        public NO_NDFL2_RegistryViewModel(ITaxPrintFacade printFacade, IUIFreezeIndicator freezeIndeicator, IHtmlFormRendererFactory htmlFormRendererFactory, IErrorsHandlerService errorsHandlerService, IDispatcherService dispatcherService)
            : base(freezeIndeicator, dispatcherService)
        {
            _printFacade = printFacade;
            _htmlFormRendererFactory = htmlFormRendererFactory;
            
            _errorsHandlerService = errorsHandlerService;
            ErrorDialog = new UserDialogRequest();

            ConfigureCommands();
        }

        /// <summary>
        /// Blocks the calling thread until the renderer returns the content bytes, so it can be
        /// read only after SetRenderer has stored a renderer.
        /// </summary>
        private byte[] ActualData
        {
            get
            {
                var task = _formRenderer.GetDocumentContent(true);
                Task.WaitAll(task);
                return task.Result;
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public void Initialize(IParamsCatalog<object> catalog, IDocument document)
        {
            _catalog = catalog;
            _document = document;

            // Выбор формы рендеинга — основываемся на версии реестра
            string formName = "";
            decimal docVersion = document.Version;
            // new decimal(506, 0, 0, false, 2) is 5.06: version 5.06 selects the 506 template, and
            // any other version, such as 5.05 or 5.07, falls back to the 505 template.
            if (new decimal(506, 0, 0, false, 2).Equals(docVersion)) 
            {
                formName = "1151078_registry_506.html";
            }
            else
            {
                formName = "1151078_registry_505.html";
            }

            // The outer task goes through the error handler service, so failures while building
            // the renderer are reported under the "OnInit" name and are not lost on the worker
            // thread.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "OnInit", "Start Task", () =>
            {
                // _catalog and _document are assigned above, before this task starts, because
                // CreateHtmlRendererByName reads both.
                var task = CreateHtmlRendererByName(formName);
                Task.WaitAll(task);

                SetRenderer(task.Result);
            }));
        }

        public UIElement VisualReportForm
        {
            get
            {
                return _visualReportForm;
            }
            protected set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }


        public UserDialogRequest ErrorDialog { get; private set; }

        private void SetRenderer(IFormRenderer renderer)
        {
            _formRenderer = renderer;

            // WPF elements belong to the thread that creates them, so the visual form is built and
            // assigned on the UI thread.
            _dispatcherService.ExecuteInUIThread(() => 
            {
                VisualReportForm = _formRenderer.GetVisualForm();
            });
        }

        private void ConfigureCommands()
        {

            // Printing runs through RunWithFreeze, which keeps the freeze indicator up while the
            // PDF is built.
            _commands["Print"] = new DelegateCommand(() => RunWithFreeze(OnPrint));



            _commands["Close"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseCommandHandler));
        }

      
        private void OnPrint()
        {
            string docNameCode = "";
            decimal docVersion = _document.Version;
            // The schema name uses the same 5.06 test as Initialize, so the print layout matches
            // the template that was shown.
            if (new decimal(506, 0, 0, false, 2).Equals(docVersion))
            {
                docNameCode = "NO_NDFL2_1_399_00_05_06_01_registry.XSD";
            }
            else
            {
                docNameCode = "NO_NDFL2_1_399_00_05_05_01_registry.XSD";
            }

            var fileCode = new CompoundKey<string>("ZENDATRA", docNameCode);

            try
            {
                _printFacade.GetPdfAndOpen(ActualData, fileCode);
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the user, and the dialog is raised on the UI
                // thread because OnPrint runs under the freeze wrapper.
                _dispatcherService.ExecuteInUIThread(() => ErrorDialog.Raise(ex.Message));
            } 
        }
        

        private void CloseCommandHandler()
        {
            // The setter raises the change notification that tells the host to close the dialog.
            CanCloseDialog = true;
        }


        private Task<IFormRenderer> CreateHtmlRendererByName(string htmlName)
        {
            return Task.Factory.StartNew(() =>
            {
                // Each call creates a new TaxNameCreator and reads the whole document content into
                // bytes; ViewMode.ReadOnly stops the user from editing the registry.
                return _htmlFormRendererFactory.CreateRenderer(new TaxNameCreator(), _catalog, htmlName, _document.Content.ReadAllBytes(), ViewMode.ReadOnly);
            });
        }
    }


}
