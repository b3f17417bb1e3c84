/*
 * Holds the document view model's actions on the open document: saving, sending, checking,
 * printing, exporting, XML viewing and deleting. Most actions go through
 * _errorsHandlerService.CreateAction, which gets a log name, messages, a delegate that sets
 * CanCloseDialog and the work itself. Long work runs off the UI thread, so dialogs, region changes
 * and freeze calls are routed through _dispatcherService. The freeze indicator is frozen when work
 * starts and unfrozen by the check callback or by a blocking message. Results reach the rest of
 * the program as Prism events (document changed, tree update, activity run reporting). Progress
 * dialogs are opened by raising a new host and navigating its region.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Entities;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    public sealed partial class TaxDocumentViewModel : UIFreezeIndicatorViewModel, ITaxDocumentViewModel,
         INotifyCanCloseChanged
    {
        #region Document saving


        /// <summary>
        /// Freezes the UI, then runs the save as a long-running task. Inside it, ValidateTaxCode
        /// gets a continuation that freezes again, calls the two-argument Save overload and then
        /// runs saveCallBack if one was given. The delegate that only sets CanCloseDialog comes
        /// right after the failure message.
        /// </summary>
        private void Save(bool sendAfterSave, bool closeAfterAction, Action saveCallBack)
        {
            _freezeIndeicator.Freeze();
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "OnSave", "Сохранение документа. Начало.",
                "Не удалось сохранить документ",
                () =>
                {
                    CanCloseDialog = true;
                }, () =>
                {
                    ValidateTaxCode(() =>
                                    {
                                        // This continuation runs inside the background task or on
                                        // whatever thread ValidateTaxCode calls it from, so the
                                        // freeze is marshalled to the UI thread.
                                        _dispatcherService.ExecuteInUIThread(() => { _freezeIndeicator.Freeze(); });
                                        Save(sendAfterSave, closeAfterAction);

                                        if (saveCallBack.IsNotNull())
                                            saveCallBack();
                                    });
                }), TaskCreationOptions.LongRunning);
        }


        /// <summary>
        /// Shows on the UI thread how many calculated cells were unbound and how many mismatches
        /// were found. Only the OK command is given, and it starts the three-argument Save again
        /// with the same flags and callback; declining runs nothing here.
        /// </summary>
        private void DisplaySendConfirmDialog(FormValidationInfo errors, bool sendAfterSave, bool closeAfterAction,
            Action saveCallBack)
        {
            _dispatcherService.ExecuteInUIThread(() =>
                SendConfirmYesNoDialog.Raise(
                    $"Было отключено калькулируемых ячеек: {errors.BindOffErrorsCount}.\r\nОбнаружено несоответствий: {errors.ErrorsCount}.\r\nВы всё равно хотите продолжить?",
                    CommandInfo.GetInfo("utility:OKCommand",
                        () => Save(sendAfterSave, closeAfterAction, saveCallBack))));
        }

        #endregion

        #region Document sending

        /// <summary>
        /// Not a pure query, because it also unfreezes the UI and shows a message when it blocks.
        /// It returns false only when three things hold: the document's form code equals
        /// oldInventoryKND, _isDemandDocumentAny is set and CanCreateAttachment is true. The
        /// message says the VAT answer has not been built yet and must first be made with the
        /// transfer-data button. In every other case, including a null _document, it returns true.
        /// </summary>
        private bool CanSendDocument()
        {
            if (_document?.Knd == oldInventoryKND && _isDemandDocumentAny && CanCreateAttachment())
            {
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    _freezeIndeicator.UnFreeze();
                    InfoDialog.Raise(
                        "Ответ по НДС не сформирован. Формирование происходит при нажатии кнопки «Перенести данные в ответ по НДС»");
                });

                return false;
            }

            return true;
        }


        private string GetDocumentFileName(string originalFileName)
        {
            // Starts from the original name plus an ".xml" extension, e.g. "report" becomes
            // "report.xml".
            var documentFileName = "{0}.xml".SetParams(originalFileName);
            // Only when the connection is not the CEO's and the company's taxpayer type is Kio is
            // the name passed through _fileNameTransforms, together with the connection and the
            // current route.
            if (!_connection.IsCeo &&
                _connection.Company.TaxpayerType ==
                TaxpayerTypeEnum.Kio)
                documentFileName = _fileNameTransforms.GetTransformXmlFileName(documentFileName,
                    _connection, GetCurrentRoute()).ToString();

            return documentFileName;
        }

        private void SendHandler(IDocument document, bool closeAfterAction)
        {
            _errorsHandlerService.CreateAction(this, "Send", "Отправка документа", "Не удалось отправить документ",
                () =>
                {
                    CanCloseDialog = true;
                    _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
                },
                () => { }).Invoke();
        }

        /// <summary>
        /// With no docToSend, it runs the send-all mail activity for the connection's company, and
        /// its completion passes !HasErrorsWithSend to afterSendAction. With a document, it runs
        /// the send-document activity with that document's own connection, and success means
        /// RunningStatus is not Error. A null afterSendAction is skipped by IfNotNullExecute.
        /// </summary>
        private void SendMail(Action<bool> afterSendAction = null, IDocument docToSend = null)
        {
            var activities = new Dictionary<IActivity, Action>();
            if (docToSend == null)
            {
                var activity = _taxActivities.GetMailSendAllActivity();
                activity.ForCompany(_connection.Company);
                activities.Add(activity,
                    () => { afterSendAction.IfNotNullExecute(action => action(!activity.HasErrorsWithSend)); });
            }
            else
            {
                var activity = _taxActivities.GetSendDocumentActivity(docToSend, GetConnectionForDocument(docToSend));
                activities.Add(activity,
                    () =>
                    {
                        afterSendAction.IfNotNullExecute(action =>
                            action(activity.RunningStatus != ActivityRunningStatus.Error));
                    });
            }

            // The dialog host is raised and navigated to the progress view before the activity map
            // is published. The event then carries each activity with the action to run after it.
            var newHost = _hostFactory.CreateHost();
            DialogRequest.Raise(newHost);
            _regionManager.RequestNavigate(newHost.RegionName, CommonViewNames.ProgressReportView);

            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Отправка документов",
                    "Отправка документов прошла успешно", activities));
        }

        #endregion

        #region Update document

        /// <summary>
        /// Needs a non-null _document. Three events follow in order: one for the changed document
        /// (by identifier string), an Update of the Connection node in the tree for this
        /// connection's identifier, and a company-changed event with a null payload.
        /// </summary>
        private void UpdateStatus(IConnection connection)
        {
            _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(
                new DocumentChangedEventArg(_document.Identifier.ToString()));
            _eventAggregator.GetEvent<TaxTreeNodeSelectionEvent>().Publish(
                new TaxTreeNodeSelectionArg(NavigationTreeSelectionMode.Update, NavigationTreeNodes.Connection,
                    connection.Identifier));
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
        }

        #endregion

        #region Document checking

        /// <summary>
        /// Saving is never blocked by this predicate.
        /// </summary>
        private bool CanSave() => true;
        /// <summary>
        /// Freezes the UI, then builds a fresh checks view on the UI thread and puts it into
        /// "tax:DocumentCheckRegion", after clearing any older view. The check view model then
        /// calls the content factory and, at the end, logCallback.
        /// </summary>
        private void OnRunCheck(bool checkIncludes = false, bool needUpdateIdentifier = false)
        {
            _dispatcherService.ExecuteInUIThread(() => { _freezeIndeicator.Freeze(); });
            _errorsHandlerService.CreateAction(this, "OnRunCheck", "Start Task", () =>
            {
                ITaxDocumentChecksViewModel checksViewModel = null;
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    var checksViewService = _viewFactory.GetChecksView();
                    checksViewModel = checksViewService.ViewModel;

                    _regionManager.ClearRegionSafely("tax:DocumentCheckRegion");
                    _regionManager.AddToRegion("tax:DocumentCheckRegion", checksViewService);
                });

                // Shared by the content factory and logCallback: it is created on the first
                // request, reused after that, and disposed once the check finishes.
                Stream contentStream = null;
                Action logCallback = () =>
                {
                    // The document counts as Error when either error count is non-zero, e.g.
                    // TalmetraErCount 0 and CameralErCount 2 gives Error; both counts at zero give
                    // Validate.
                    _document.CheckState = checksViewModel.TalmetraErCount != 0 || checksViewModel.CameralErCount != 0
                        ? CheckDocumentState.Error
                        : CheckDocumentState.Validate;

                    contentStream?.Dispose();
                    _dispatcherService.ExecuteInUIThread(() => { _freezeIndeicator.UnFreeze(); });
                };

                if (!checkIncludes)
                {
                    checksViewModel.CheckAsync(_document,
                        () =>
                        {
                            if (contentStream == null)
                                contentStream =
                                    StreamLocator.GetTempStream(ActualData(needUpdateIdentifier));
                            return contentStream;
                        }, DisplayTALMETRAErrors, logCallback);
                }
                else
                {
                    // One include form description for each included document. Add throws if
                    // IncludedDocuments yields the same document twice.
                    IDictionary<IDocument, IFormInfo> includeInfos = new Dictionary<IDocument, IFormInfo>();
                    foreach (var includedDocument in IncludedDocuments)
                    {
                        var documentInfo = _infoFactory.GetIncludeInfo(_document, includedDocument);
                        includeInfos.Add(includedDocument, documentInfo);
                    }

                    checksViewModel.CheckWithIncludesAsync(_document, includeInfos, () =>
                    {
                        if (contentStream == null)
                            contentStream = StreamLocator.GetTempStream(ActualData(true));
                        return contentStream;
                    }, DisplayTALMETRAErrors, logCallback);
                }
            }).Invoke();
        }
        /// <summary>
        /// For the VAT form and its registry forms, a changed form must be saved first: OK
        /// validates and saves, and then the include check runs; declining runs nothing. These
        /// forms always go through CheckWithIncludes.
        /// </summary>
        private void HandleCheck()
        {
            if (_formInfo.KND == NDSKnd || NDSRegistriesKnd.Contains(_formInfo.KND))
            {
                if (FormChanged)
                {
                    _dispatcherService.ExecuteInUIThread(() => ConfirmYesNoDialog.Raise("Сохранить документ перед проверкой?", 
                        CommandInfo.GetInfo("utility:OKCommand", ()=> ValidateAndSaveForm(false, false, CheckWithIncludes))));
                    return;
                }

                CheckWithIncludes();

                return;
            }

            // Only form code 1166101 asks ActualData to update the identifier during a plain
            // check.
            var needUpdateIdentifier = _document.Knd == "1166101";
            OnRunCheck(needUpdateIdentifier: needUpdateIdentifier);
        }

        private void CheckWithIncludes()
        {
            // The question is asked only when the form defines includes and the document has
            // included documents. OK checks with the includes, while Cancel and Close both run the
            // plain check.
            if (_formInfo.Includs.Count() != 0 && IncludedDocuments.Count() != 0)
            {
                _dispatcherService.ExecuteInUIThread(() =>
                    ConfirmYesNoDialog.Raise("Произвести проверку вложенных разделов декларации? Проверка может занять длительное время.",
                        CommandInfo.GetInfo("utility:OKCommand", () => OnRunCheck(true)),
                        CommandInfo.GetInfo("utility:CancelCommand", () => OnRunCheck()),
                        CommandInfo.GetInfo("utility:CloseCommand", () => OnRunCheck())
                    ));
            }
            else OnRunCheck();
        }

        /// <summary>
        /// When the renderer can mark errors, it loads the form's XSD, clears the old marks and
        /// shows the new ones. Each navigation delegate it returns is then wrapped. A renderer
        /// without IFLCRepresentable gets an empty list, so no error can be navigated to.
        /// </summary>
        private IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> DisplayTALMETRAErrors(IList<ITalmetraError> errors)
        {
            if (_formRenderer is IFLCRepresentable talmetraRepresenter)
            {
                var formSchema = _schemasFacade.GetXSD(_formInfo);
                talmetraRepresenter.CleanTALMETRAErrorsRepresentation();

                return talmetraRepresenter.DisplayTALMETRAErrors(formSchema, errors).Select(kvp => new KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>(kvp.Key,
                    action =>
                    {
                        // Errors inside an included document open that document in edit mode in
                        // its own dialog, set up with the error, instead of calling the renderer's
                        // delegate.
                        if (kvp.Key is IIncludeTalmetraError includeError)
                        {
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                try
                                {
                                    var host = _hostFactory.CreateHost();
                                    DialogRequest.Raise(host);
                                    _regionManager.RequestNavigate(host.RegionName, ViewNames.TaxIncludeDocumentView);

                                    var includeDocument = includeError.IncludeDocument;

                                    var formInfo = _infoFactory.GetIncludeInfo(_document, includeDocument);

                                    var eventArg = new AddPartDocumentEventArg(includeDocument, 
                                            ViewMode.Edit, _connection, GetCurrentRoute(), doc => { },
                                            _document, formInfo, includeError);

                                    // Single throws when the region has no active view or more
                                    // than one. The catch below turns that, and any other failure
                                    // here, into an error dialog.
                                    var includeViewModel = _regionManager.Regions[host.RegionName].ActiveViews.Single()
                                        .As<IView<ITaxIncludeDocumentViewModel>>().ViewModel;
                                    
                                    includeViewModel.Configure(eventArg);
                                }
                                catch (Exception ex)
                                {
                                    ErrorDialog.Raise(ex.Message);
                                }
                            });
                        }
                        else
                        {
                            kvp.Value(action);
                        }
                    })).ToArray();
            }

            return new List<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>();
        }

        #endregion

        #region Document sending

        /// <summary>
        /// Sending is allowed in every mode but ReadOnly. In ReadOnly it is allowed only when the
        /// document exists and is a draft (IsDirty); a read-only non-draft gives false.
        /// </summary>
        private bool CanSend() => _viewMode != ViewMode.ReadOnly ||
                                  (_document.IsNotNull() && _document.IsDirty);

        #endregion

        #region Document printing
        /// <summary>
        /// Switches to Edit, rebuilds the commands for that mode and reloads the visual form from
        /// the stored content. The callback it passes sets FormChanged.
        /// </summary>
        private void OnEditMode()
        {
            _viewMode = ViewMode.Edit;
            
            ConfigureCommandsForDocument();
            RefreshVisualForm(_document.Content.ReadAllBytes(), () => FormChanged = true);
        }
        private void OnPrint()
        {
            try
            {
                // The print key pairs "ZENDATRA" with the detected form's key. When PDF printing
                // is not available for that key, a preview is opened on the UI thread with the
                // configured print path; otherwise a PDF is made (PDF/A if the form asks for it)
                // and opened.
                var knd = _infoFactory.DetectForm(_document);
                var key = new CompoundKey<string>("ZENDATRA", knd.Key);
                var documentContent = ActualData();

                if (!_printFacade.CanPrintPdf(key))
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        try
                        {
                            var printPath = _catalog.GetParameter(FormParams.Tax.PrintPath).ToString();
                            _printFacade.Preview(documentContent, printPath);
                        }
                        catch (Exception ex)
                        {
                            var error = ex.Message;
                            // The deeper message is appended only when the exception has an inner
                            // exception that itself has an inner exception.
                            if (ex.InnerException.IsNotNull() && ex.InnerException.InnerException.IsNotNull())
                                error += $"\n{ex.InnerException.InnerException.Message.Replace("3.2.4", "3.3.2")}";
                            _dispatcherService.ExecuteInUIThread(() => ErrorDialog.Raise(error));

                            _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                        }
                    });
                else
                    _printFacade.GetPdfAndOpen(documentContent, key, _catalog, isPdfA: _formInfo.IsPdfA);
            }
            catch (Exception ex)
            {
                _dispatcherService.ExecuteInUIThread(() => ErrorDialog.Raise(ex.Message));
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        private bool CanPrint() => true;
        #endregion

        #region Document Export

        private void OnExportToFile()
        {
            // Unsaved changes or a new document are saved first after confirmation. Export then
            // runs on the UI thread only after ValidateAndSaveForm calls back; declining exports
            // nothing.
            if (FormChanged || _viewMode == ViewMode.New)
            {
                ConfirmExportDialog.Raise("Перед экспортом документа будет выполнено сохранение. Продолжить?",
                    CommandInfo.GetInfo("utility:OKCommand",
                        () => { ValidateAndSaveForm(false, false, () => { _dispatcherService.ExecuteInUIThread(ExportToFile); }); }));
                return;
            }

            ExportToFile();
        }

        private void ExportToFile()
        {
            // A null result shows no dialog; otherwise success or the error description is shown.
            var result = _documentExporter.Export(_document.Identifier);
            if (result != null)
            {
                if (result.IsSuccess)
                    InfoDialog.Raise(Resources.Tax.Text.ExportSuccess);
                else
                    ErrorDialog.Raise(result.ErrorDescription);
            }
        }
        #endregion

        #region Orders Fillings
        private void HandleOrderFilling()
        {
            try
            {
                // Any failure while building or showing the order fillings view is shown in a
                // dialog and logged.
                ShowModalView(_orderFillingsFactory.CreateOrderFillingsView(_document));
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            }
        }
        #endregion

        #region XmlView

        private void OnXmlView()
        {
            _errorsHandlerService.CreateAction(this, "OnXmlView", "Отображение документа в XML виде",
                "Не удалось отобразить документ в XML виде",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    // Takes the current form data with the identifier updated.
                    var content = ActualData(true);

                    // Outside ReadOnly, the stored content is replaced by that data: truncated,
                    // written and rewound so later reads start at the beginning. The XML view then
                    // shows what the form holds now.
                    if (_viewMode != ViewMode.ReadOnly)
                    {
                        _document.Content.SetLength(0);
                        _document.Content.WriteData(content);
                        _document.Content.Position = 0;
                    }

                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        var host = _hostFactory.CreateHost();
                        DialogRequest.Raise(host);
                        _regionManager.RequestNavigate(host.RegionName, ViewNames.TaxXmlDocumentView);
                        // The XML view gets the stored bytes and the view mode. Content edited
                        // there comes back through the callback and rebuilds the visual form.
                        _regionManager
                            .GetViewModel<ITaxXmlDocumentViewModel>(host.RegionName).Configure(
                                _document.Content.ReadAllBytes(), _viewMode,
                                newContent => { RefreshVisualForm(newContent); });
                    });
                }).Invoke();
        }

        private bool CanXmlView() => true;
        #endregion



        #region Delete

        private void OnDelete()
        {
            _errorsHandlerService.CreateAction(this, "OnDelete", "Удаление документа", "Не удалось удалить документ",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    ConfirmDialog.Raise(null, CommandInfo.GetInfo<object>("utility:OKCommand",
                        x =>
                        {
                            // A new unit-of-work scope is opened so the session check reads
                            // current state. If another user changed the document, deletion stops
                            // with an error and the view stays open.
                            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                            {
                                if (_dalFacade.Repositories.DocumentRepository.SessionIsChanged(_document))
                                {
                                    _dispatcherService.ExecuteInUIThread(() =>
                                    {
                                        ErrorDialog.Raise("Удаление документа невозможно. Документ был изменен другим пользователем.");
                                    });
                                    return;
                                }
                            }

                            // The view closes before removal. The removal activity then runs in
                            // the background, passing whether the document is a draft, and the
                            // status events are published afterwards.
                            HandleClose();

                            Task.Factory.StartNew(() =>
                            {
                                _taxActivities.GetRemoveDocumentsActivity(_document, _connection, _document.IsDirty).Run(new ProgressReportBackground());
                                UpdateStatus(_connection);
                            });
                        }));
                }).Invoke();
        }

        #endregion

        #region DeleteExchange

        private void OnDeleteExchange()
        {
            _errorsHandlerService.CreateAction(this, "OnDeleteExchange", "Удаление документооборота", "Не удалось удалить документооборот",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    ConfirmDialog.Raise(null, CommandInfo.GetInfo<object>("utility:OKCommand",
                        x =>
                        {
                            var activities = new Dictionary<IActivity, Action>();
                            var activity = _taxActivities.GetRemoveExchangeActivity(_document, _connection);
                            // After the exchange removal activity ends, the status events and the
                            // close run on the UI dispatcher, in that order.
                            activities.Add(activity, () =>
                                ThreadExtensions.Invoke(UIThreadDispatcher.Instance, () =>
                                {
                                    UpdateStatus(_connection);
                                    HandleClose();
                                }, DispatcherPriority.Normal));

                            var newHost = _hostFactory.CreateHost();
                            DialogRequest.Raise(newHost);
                            _regionManager.RequestNavigate(newHost.RegionName, CommonViewNames.ProgressReportView);

                            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                                new ActivityRunReportingEventArg("Удаление документооборота",
                                    "Удаление документооборота прошло успешно", activities));
                        }));
                }).Invoke();
        }

        /// <summary>
        /// Deletion is allowed in every view mode but ReadOnly.
        /// </summary>
        private bool CanDelete() => _viewMode != ViewMode.ReadOnly;
        #endregion
    }
}
