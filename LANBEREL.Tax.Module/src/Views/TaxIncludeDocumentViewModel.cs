/*
 * Edits one included part of a document in its own form window. Configure copies the captions from
 * the request, reads the part's content once and starts building the form renderer asynchronously.
 * The continuation stores the renderer, tracks structure showing and shows the form on the UI
 * thread. Save reads the content back from the renderer, writes it into the part, hands the part
 * to the request's save action and then closes. Close asks first when the editable form has
 * changes, and setting CanCloseDialog to true disposes the renderer on every close path.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using Microsoft.Practices.Prism.Commands;
    using LANBEREL.FormInfrastructure;
    using LANBEREL.FormInfrastructure.FormRendering;
    using LANBEREL.FormInfrastructure.Interfaces;
    using LANBEREL.Tax.Module.Events;
    using LANBEREL.Tax.Module.Factories;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;

    /// <summary>
    /// Editor of one included part of a document: the part is shown in its own form and Save hands
    /// the edited part to the save action of the request.
    /// </summary>
    internal class TaxIncludeDocumentViewModel : WithCommandsViewModel, ITaxIncludeDocumentViewModel
    {
        private readonly ITaxFormRendererFactory _rendererFactory;
        private readonly IDocumentParamsCatalogFactory _paramsFactory;
        private readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// Set by Configure and read by both commands. Save's check tests the renderer first, and
        /// the renderer is assigned only after _arg.
        /// </summary>
        private AddPartDocumentEventArg _arg;
        /// <summary>
        /// Null until the renderer task finishes. It stays null when building failed, which keeps
        /// Save disabled.
        /// </summary>
        private IFormRenderer _formRenderer;
        private UIElement _visualReportForm;
        private bool _canCloseDialog;

        public TaxIncludeDocumentViewModel(ITaxFormRendererFactory rendererFactory, IDocumentParamsCatalogFactory paramsFactory,
            IDispatcherService dispatcherService)
        {
            _rendererFactory = rendererFactory;
            _paramsFactory = paramsFactory;
            _dispatcherService = dispatcherService;

            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmExportDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();

            _commands["Save"] = new DelegateCommand(OnSave, () => _formRenderer != null && _arg.ViewMode != ViewMode.View);
            _commands["Close"] = new DelegateCommand(OnClose);
        }

        public UIElement VisualReportForm
        {
            get { return _visualReportForm; }
            private set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmExportDialog { get; private set; }
        public UserDialogRequest ConfirmCloseDialog { get; private set; }
        public string CompanyName { get; private set; }
        public string DocumentName { get; private set; }
        public DateTime CreationDate { get; private set; }
        public bool IsShowingStructure { get; private set; }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
                if (_canCloseDialog)
                {
                    (_formRenderer as IDisposable)?.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the form of the part; an error found in the part by the check of the main
        /// document is shown once the form is ready.
        /// </summary>
        public void Configure(AddPartDocumentEventArg arg)
        {
            _arg = arg;
            CompanyName = arg.Connection?.Company?.CompanyFullName;
            // The caption falls back to the part's own name when there is no form info or its
            // label is null.
            DocumentName = arg.FormInfo?.Label ?? arg.Document.Name;
            CreationDate = arg.Document.CreationDate;
            RaisePropertyChanged(() => CompanyName);
            RaisePropertyChanged(() => DocumentName);
            RaisePropertyChanged(() => CreationDate);

            // The bytes are read once; the catalog gets them through a closure and the renderer
            // gets the same array.
            var content = arg.Document.Content.ReadAllBytes();
            var catalog = _paramsFactory.CreateCatalogForIncludedDocument(arg.Connection, arg.Document, () => content, arg.FormInfo, arg.MainDocument);
            // The continuation runs off the UI thread, so the visual form and the dialogs go
            // through the dispatcher. A fault shows the base exception's message and leaves the
            // renderer unset.
            _rendererFactory.CreateRenderer(arg.FormInfo, catalog, arg.ViewMode, content).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    _dispatcherService.ExecuteInUIThread(() => ErrorDialog.Raise(t.Exception.GetBaseException().Message));
                    return;
                }

                _formRenderer = t.Result;
                // Only renderers that report structure showing update IsShowingStructure, and its
                // change is raised each time.
                if (_formRenderer is IStructureNotification structureNotification)
                {
                    structureNotification.OnChangeStructureShowing += isShowing =>
                    {
                        IsShowingStructure = isShowing;
                        RaisePropertyChanged(() => IsShowingStructure);
                    };
                }

                _dispatcherService.ExecuteInUIThread(() =>
                {
                    VisualReportForm = _formRenderer.GetVisualForm();
                    // The error found by the main document's check is shown only after the visual
                    // form has been set.
                    if (arg.IncludeError != null)
                    {
                        InfoDialog.Raise(arg.IncludeError.Description);
                    }
                });
            });
        }

        private void OnSave()
        {
            Task.Factory.StartNew(() =>
            {
                // Result blocks the worker task, not the UI thread. A fault here or in the save
                // action goes to the OnlyOnFaulted continuation, which shows the error and leaves
                // the dialog open.
                var content = _formRenderer.GetDocumentContent().Result;
                // The part's stream is truncated before writing and rewound after, so the save
                // action reads exactly the new content from the start.
                _arg.Document.Content.SetLength(0);
                _arg.Document.Content.WriteData(content);
                _arg.Document.Content.Position = 0;
                // The save action may be null; the part's content is updated anyway and the dialog
                // still closes.
                _arg.SaveAction?.Invoke(_arg.Document);
                _dispatcherService.ExecuteInUIThread(() => CanCloseDialog = true);
            }).ContinueWith(t => _dispatcherService.ExecuteInUIThread(() => ErrorDialog.Raise(t.Exception.GetBaseException().Message)),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        private void OnClose()
        {
            // Asks only for an editable form with changes. OK runs OnSave, which closes after
            // saving, and Cancel closes without saving.
            if (_formRenderer != null && _arg.ViewMode != ViewMode.View && _formRenderer.FormHasChanged)
            {
                ConfirmCloseDialog.Raise(
                    CommandInfo.GetInfo("utility:OKCommand", OnSave),
                    CommandInfo.GetInfo("utility:CancelCommand", () => CanCloseDialog = true));
                return;
            }

            CanCloseDialog = true;
        }
    }
}
