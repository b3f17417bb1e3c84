/*
 * Handles the life of one opened tax document in TaxDocumentViewModel. ViewDocumentHandler takes
 * the document, connection, form info, view mode and route from the event on a worker thread, then
 * configures and displays the document; ConfigureCommandsForDocument wires the document commands.
 * A save first passes through ValidateTaxCode, which compares the tax authority code in the
 * content with the connection's routes before the continuation runs. Save then checks the content,
 * writes it into the document and stores it, and sends or closes as asked. Closing goes through
 * OnClose and HandleClose, and CleanViewModel releases the subscriptions and the renderer, cancels
 * the token source and runs the opening callback once.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.FormInfrastructure;
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.LogicLayer.Enums;
    using LANBEREL.Tax.Module.Constants;
    using LANBEREL.Tax.Module.Events;
    using LANBEREL.Utility.Collections;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.Prism;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.Streams;

    /// <summary>
    /// Opening of the document from ViewDocumentEvent, the document commands, closing, the tax code
    /// check before saving and the save itself.
    /// </summary>
    public sealed partial class TaxDocumentViewModel
    {
        private bool _isHighlightErrors;

        /// <summary>
        /// Number of included parts shown next to the extra-parts command.
        /// </summary>
        public string DocCommandInfo
        {
            get { return _docCommandInfo; }
            // Raises PropertyChanged on every assignment, even when the text is unchanged.
            set
            {
                _docCommandInfo = value;
                RaisePropertyChanged(() => DocCommandInfo);
            }
        }

        /// <summary>
        /// The extra-parts command is offered (VAT forms and registries with parts).
        /// </summary>
        public bool ExternalCommandVisible
        {
            get { return _externalCommandVisible; }
            set
            {
                _externalCommandVisible = value;
                RaisePropertyChanged(() => ExternalCommandVisible);
            }
        }

        /// <summary>
        /// Caption of the extra-parts command.
        /// </summary>
        public string CommandHeader
        {
            get { return _commandHeader; }
            set
            {
                _commandHeader = value;
                RaisePropertyChanged(() => CommandHeader);
            }
        }

        /// <summary>
        /// Set when the form validation failed, so the form shows the wrong fields.
        /// </summary>
        public bool IsHighlightErrors
        {
            get { return _isHighlightErrors; }
            set
            {
                _isHighlightErrors = value;
                RaisePropertyChanged(() => IsHighlightErrors);
            }
        }

        /// <summary>
        /// The four subscriptions must stay paired with UnsubscribeEvents, which removes them by
        /// the same method references.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ViewDocumentEvent>().Subscribe(ViewDocumentHandler);
            _eventAggregator.GetEvent<InventoryCreateEvent>().Subscribe(AutoCreateInventory);
            _eventAggregator.GetEvent<RequestCreateEvent>().Subscribe(HandleAutoCreateLetter);
            _eventAggregator.GetEvent<CreateExplanationEvent>().Subscribe(CreateExplanation);
        }

        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<ViewDocumentEvent>().Unsubscribe(ViewDocumentHandler);
            _eventAggregator.GetEvent<InventoryCreateEvent>().Unsubscribe(AutoCreateInventory);
            _eventAggregator.GetEvent<RequestCreateEvent>().Unsubscribe(HandleAutoCreateLetter);
            _eventAggregator.GetEvent<CreateExplanationEvent>().Unsubscribe(CreateExplanation);
        }

        /// <summary>
        /// Runs when the view may close: the subscriptions and the renderer are released, running
        /// work is cancelled and the callback of the opening request runs.
        /// </summary>
        private void CleanViewModel()
        {
            // Unsubscribing comes first, so no new ViewDocumentEvent starts work while the token
            // is cancelled and the renderer is disposed.
            UnsubscribeEvents();
            _tokenSource.Cancel();
            (_formRenderer as IDisposable)?.Dispose();
            // The renderer is nulled after disposal, so OnClose's renderer check treats the form
            // as gone.
            _formRenderer = null;

            // The callback field is cleared before the call, so a second CleanViewModel, or one
            // made from inside the callback, cannot run it again.
            var callback = _viewDocumentCallback;
            _viewDocumentCallback = null;
            callback?.Invoke();
        }

        private void ViewDocumentHandler(ViewDocumentEventArg arg)
        {
            // The view is frozen at once on the calling thread; this handler unfreezes it only in
            // the branch without check results.
            _freezeIndeicator.Freeze();
            // The work runs as a long-running task wrapped by the errors handler service, with the
            // operation name, caption, error text and OnProgressReportErrorHandler.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "ViewDocumentHandler", "Отображение документа",
                "Произошла ошибка при отображении документа.",
                OnProgressReportErrorHandler,
                () =>
                {
                    // All opening state is taken from the event so that it is in place before
                    // ConfigurateViewModel and DisplayDocument run.
                    _document = arg.Document;
                    _connection = arg.Connection;
                    _formInfo = arg.FormInfo;
                    _viewMode = arg.ViewMode;
                    _selectedWorkers = arg.SelectedWorkers;
                    _viewDocumentCallback = arg.Callback;
                    // The event's route takes precedence over the document's related route; when
                    // both are null, _routeIdentifier keeps its previous value.
                    var route = arg.Route ?? _document?.RelatedRoute;
                    if (route != null)
                    {
                        _routeIdentifier = route.Identifier;
                    }

                    ConfigurateViewModel();
                    DisplayDocument();

                    // With ShowCheckResults the check runs straight after display, and the freeze
                    // is left as it is here.
                    if (arg.ShowCheckResults)
                    {
                        HandleCheck();
                    }
                    else
                    {
                        _dispatcherService.ExecuteInUIThread(() => _freezeIndeicator.UnFreeze());
                    }
                }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Sets the commands of the loaded document; the parts command is set with the included
        /// documents.
        /// </summary>
        private void ConfigureCommandsForDocument()
        {
            SetUserProcessCanExecute();

            // Save, SaveAndClose and Send differ only in the flags passed to ValidateAndSaveForm:
            // false and false for Save, false with the default second flag for SaveAndClose, and
            // true with the default second flag for Send.
            _commands["Save"] = new DelegateCommand(() => ValidateAndSaveForm(false, false), CanSave);
            _commands["SaveAndClose"] = new DelegateCommand(() => ValidateAndSaveForm(false), CanSave);
            _commands["Send"] = new DelegateCommand(() => ValidateAndSaveForm(true), CanSend);
            _commands["Check"] = new DelegateCommand(HandleCheck);
            _commands["Print"] = new DelegateCommand(OnPrint, CanPrint);
            _commands["ExportToFile"] = new DelegateCommand(OnExportToFile);
            _commands["XmlView"] = new DelegateCommand(OnXmlView, CanXmlView);
            _commands["Edit"] = new DelegateCommand(OnEditMode);
            _commands["Delete"] = new DelegateCommand(OnDelete, CanDelete);
            _commands["DeleteExchange"] = new DelegateCommand(OnDeleteExchange);
            _commands["OrderFilling"] = new DelegateCommand(HandleOrderFilling);
            _commands["ShowRegistry"] = new DelegateCommand(ShowRegistry);
            _commands["CreateInventory"] = new DelegateCommand(CreateInventory, CanHandleAutoCreateInventory);
            _commands["DisplayAttachments"] = new DelegateCommand(DisplayAttachments);
            _commands["CreateAttachments"] = new DelegateCommand(CreateAttachments, CanCreateAttachment);
            _commands["UnloadPackageForBank"] = new DelegateCommand(OnUnloadPackageForBank, CanUnloadPackageForBank);
            _commands["AddComment"] = new DelegateCommand(OnAddComment);
            _commands["ChangeStatus"] = new DelegateCommand(OnChangeStatus, CanChangeStatus);
            _commands["SendClarification"] = new DelegateCommand(OnSendClarification);
            _commands["Close"] = new DelegateCommand(OnClose);

            // The dictionary entries were replaced, so Commands is announced as changed for
            // bindings to pick up the new instances.
            RaisePropertyChanged(() => Commands);
        }

        /// <summary>
        /// Unsaved changes of an editable form are offered for saving before the view closes.
        /// </summary>
        private void OnClose()
        {
            // The prompt appears only for an editable form that has a renderer and unsaved
            // changes. OK saves through ValidateAndSaveForm(false), and Cancel closes without
            // saving, so the edits are dropped.
            if (_viewMode != ViewMode.View && _formRenderer != null && FormChanged)
            {
                ConfirmCloseDialog.Raise(
                    CommandInfo.GetInfo("utility:OKCommand", () => ValidateAndSaveForm(false)),
                    CommandInfo.GetInfo("utility:CancelCommand", HandleClose));
                return;
            }

            HandleClose();
        }

        private void HandleClose()
        {
            // HandleClose is also called from Save, which makes its own UI updates through the
            // dispatcher, so CanCloseDialog is set the same way.
            _dispatcherService.ExecuteInUIThread(() => CanCloseDialog = true);
        }

        /// <summary>
        /// The tax authority code of the content must be served by a route of the connection. An
        /// empty code is written from the document's route; another code moves the document to the
        /// route of that code (the user chooses when there are several). Without such a route the
        /// save stops with an error.
        /// </summary>
        private void ValidateTaxCode(Action continueAction)
        {
            // ActualData(false) gives the content that is checked here and later handed to
            // ChangeRoute.
            var actualContent = ActualData(false);
            string taxCodeFromXml;
            string kppFromXml;
            // Both parameters are read from one temporary stream, and Position is reset between
            // the reads because the first read moves it.
            using (var stream = StreamLocator.GetTempStream(actualContent))
            {
                taxCodeFromXml = (string)_searchParams.GetParamValue(stream, TaxParamNames.TaxAuthorityCode);
                stream.Position = 0;
                kppFromXml = (string)_searchParams.GetParamValue(stream, TaxParamNames.TaxpayerRepresentative);
            }

            var currentRoute = GetCurrentRoute();
            // An empty or missing code never starts a route search; the current route goes to
            // ChangeRoute together with the empty code.
            if (string.IsNullOrEmpty(taxCodeFromXml))
            {
                ChangeRoute(currentRoute, taxCodeFromXml, kppFromXml, actualContent, continueAction);
                return;
            }

            // A code equal to the current route's code needs no change, so the save continues at
            // once.
            if (taxCodeFromXml == currentRoute.TaxCode)
            {
                continueAction();
                return;
            }

            // The number of connection routes serving that code decides the case. For example, one
            // match changes the route without asking, two matches open the choice dialog, and none
            // ends in an error.
            var routes = _connection.Routes.Where(r => r.TaxCode == taxCodeFromXml).ToList();
            if (routes.Count == 1)
            {
                ChangeRoute(routes[0], taxCodeFromXml, kppFromXml, actualContent, continueAction);
                return;
            }

            // Both remaining cases need the UI, and the freeze is lifted first so that the user
            // can answer.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                _freezeIndeicator.UnFreeze();
                if (routes.Count == 0)
                {
                    ErrorDialog.Raise($"В подключении нет маршрута для налогового органа {taxCodeFromXml}. Сохранение невозможно.");
                    return;
                }

                var host = _hostFactory.CreateHost();
                ChooseRouteDialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, ViewNames.TaxRouteForTaxCodeView);
                // The chosen route is applied on a new task, so ChangeRoute and the continuation
                // run off the UI thread.
                _regionManager.GetViewModel<ITaxRouteForTaxCodeViewModel>(host.RegionName).Init(routes, taxCodeFromXml,
                    route => Task.Factory.StartNew(() => ChangeRoute(route, taxCodeFromXml, kppFromXml, actualContent, continueAction)),
                    true);
            });
        }

        /// <summary>
        /// Writes the current form data into the document and stores it when the save check
        /// passes; then sends it or closes the view as asked. Returns the saved document, or null
        /// when the check failed.
        /// </summary>
        private IDocument Save(bool sendAfterSave = false, bool closeDialog = true)
        {
            // ActualData() supplies the content that is both checked and stored, so the check and
            // the saved data match.
            var actualData = ActualData();
            string fileName;
            using (var stream = StreamLocator.GetTempStream(actualData))
            {
                // The file identifier read from the content selects the validator and the save
                // manager, and it feeds the file name generator.
                fileName = (string)_searchParams.GetParamValue(stream, TaxParamNames.FileId);
                stream.Position = 0;
                var checkResult = _saveService.GetSaveValidator(fileName, _catalog).CanSaveCheck(fileName, stream);
                // On a failed check nothing has been written to the document yet; the freeze is
                // lifted, the summary is shown and null is returned.
                if (!checkResult.IsSuccess)
                {
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        _freezeIndeicator.UnFreeze();
                        ErrorDialog.Raise(checkResult.GetErrorsSummary());
                    });
                    return null;
                }
            }

            // The stream is truncated first, so shorter new content leaves none of the old bytes
            // behind. Position goes back to 0 before AddTax gets the stream and again after it.
            _document.Content.SetLength(0);
            _document.Content.WriteData(actualData);
            _document.Content.Position = 0;
            AddTax(_document, _document.Content);
            _document.Content.Position = 0;

            // The name generator is passed as a function, so the file name is built from the file
            // identifier only when the save manager calls it.
            var saveParams = new ParamsCatalog<DocumentSaveParams>();
            saveParams.AddParameter(DocumentSaveParams.NameGenerator, new Func<string>(() => GetDocumentFileName(fileName)));
            saveParams.AddParameter(DocumentSaveParams.IncludedDocuments, IncludedDocuments);
            saveParams.AddParameter(DocumentSaveParams.DocumentFormInfo, _formInfo);
            // The save manager is chosen by file identifier, Knd and version; the empty callback
            // ignores what it is given.
            _saveService.GetSaveManagerFor(fileName, _document.Knd, _document.Version)
                .Configure(saveParams)
                .SaveDocument(_document, d => { });

            // _isSaved and FormChanged change only after the store succeeds, and FormChanged
            // changes through the dispatcher.
            _isSaved = true;
            _dispatcherService.ExecuteInUIThread(() =>
            {
                FormChanged = false;
                _freezeIndeicator.UnFreeze();
            });
            UpdateStatus(_connection);

            // The send comes before the close, so with both flags set the document is sent first
            // and the view is then asked to close.
            if (sendAfterSave)
            {
                SendHandler(_document, closeDialog);
            }

            if (closeDialog)
            {
                HandleClose();
            }

            return _document;
        }
    }
}
