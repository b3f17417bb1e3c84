/*
 * Creates, renders, validates and re-renders a tax document, moving its content between the stored
 * IDocument and the live form renderer. Content comes from the stored document, a route template
 * or generated data; _formRendererFactory turns it into a renderer, SetRenderer installs that
 * renderer, and ActualData reads it back (in View mode, or without a visual form, ActualData
 * returns the stored bytes instead). Background work runs on Task.Factory tasks wrapped by
 * _errorsHandlerService, visible work is marshalled through _dispatcherService, and several
 * failure actions set CanCloseDialog. The methods share _document, _connection, _routeIdentifier,
 * _catalog, _viewMode and _formRenderer, and GetCurrentRoute needs _connection and
 * _routeIdentifier set first.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Transforms;
using IFormRenderer = LANBEREL.FormInfrastructure.FormRendering.IFormRenderer;
using ITaxReportTemplate = LANBEREL.Tax.DAL.Entities.ITaxReportTemplate;
using IUnitOfWorkService = LANBEREL.UnitOfWork.IUnitOfWorkService;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Utility.Helpers;

namespace LANBEREL.Tax.Module.Views
{
    public sealed partial class TaxDocumentViewModel : UIFreezeIndicatorViewModel, ITaxDocumentViewModel
    {
        #region Поля


        #endregion

        #region Методы

        /// <summary>
        /// Builds a 2-NDFL registry document from the current form content and opens it in a modal
        /// registry view; the whole body runs on the UI thread and its failure action sets
        /// CanCloseDialog.
        /// </summary>
        private void ShowRegistry()
        {
            _dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this,
                    "Формирование реестра 2-НДФЛ",
                    "Не удалось Сформировать реестр 2-НДФЛ.",
                    () => { CanCloseDialog = true; },
                    () =>
                    {
                        var host = _hostFactory.CreateHost();

                        var name = _document.Name;
                        // The registry view is initialized with this clone rather than with
                        // _catalog itself.
                        var catalog = _catalog.Clone();

                        IDocument registryDocument;

                        // The current content, taken from ActualData, is wrapped in a temporary
                        // stream that is disposed once the builder has read it.
                        using (var tempStr = StreamLocator.GetTempStream(ActualData()))
                        {
                            // The builder is looked up by the registry key and the source
                            // document's version, then filled from the current content under the
                            // source document's name.
                            var validationResult = _autoCreationFactory
                                .GetBuilderByKndAndVersion("1151078_registry", _document.Version.ToString(','), name, string.Empty, _connection, _document.RelatedRoute)
                                .Initialize()
                                .FillFromDocument(tempStr, name)
                                .GetResult();

                            validationResult.DataStream.Position = 0;

                            // On a validation error the method returns without creating a registry
                            // document or opening any dialog.
                            if (validationResult.Status == AutoGenerationStatus.ValidationError)
                            {
                                return;
                            }

                            // The registry inherits version and route from the source document,
                            // and the generated stream is then copied into its new content.
                            registryDocument = _dalFacade.Repositories.DocumentRepository.CreateNew()
                                .Knd("1151078_registry")
                                .Version(_document.Version)
                                .ForRoute(_document.RelatedRoute)
                                .Done();

                            validationResult.DataStream?.StreamCopyTo(registryDocument.Content);
                            //обновляем 693 тип контента
                            registryDocument.Order693ContentType = ContentType.Generated;
                            // The content type is set to Registry, and both tax department codes
                            // are copied from the source so the registry carries the same tax
                            // authorities.
                            registryDocument.ContentType = DocumentContentType.Registry;
                            registryDocument.TaxDepartmentCode = _document.TaxDepartmentCode;
                            registryDocument.RelayTaxDepartmentCode = _document.RelayTaxDepartmentCode;
                        }

                        DialogRequest.Raise(host);
                        _regionManager.RequestNavigate(host.RegionName, ViewNames.NO_NDFL2_RegistryView);

                        // Single throws unless exactly one view is active in the host region after
                        // navigation.
                        var vm = (IView<INO_NDFL2_RegistryViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Cast<object>().Single();

                        vm.ViewModel.Initialize(catalog, registryDocument);
                    }));
        }

        /// <summary>
        /// Runs in two phases: a long-running task snapshots the current form content into
        /// _document and records the reporting company, then a continuation opens the add-part
        /// dialog on the UI thread, passing IncludesSaveCallback to receive the chosen included
        /// documents.
        /// </summary>
        private void HandleAddPart()
        {
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this,
                    "HandleAddPartNDS",
                    "Добавление  раздела НДС",
                    "Не удалось добавить раздел НДС. Начало",
                    () => { CanCloseDialog = true; },
                    () =>
                    {
                        // In View mode the stored content is left as is; otherwise the rendered
                        // form's bytes replace it, and the stream is rewound so later readers
                        // start at the beginning.
                        if (_viewMode != ViewMode.View)
                        {
                            var asyncData = ActualData();

                            _document.ClearContent();
                            _document.Content.WriteData(asyncData);
                            _document.Content.Position = 0;
                        }
                        // The reporting company goes into the module environment before the dialog
                        // opens.
                        _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, _connection.Company);
                    }), TaskCreationOptions.LongRunning)
                .ContinueWith(t =>
                {
                    // Only a cancelled first task stops the dialog; the continuation proceeds for
                    // a completed or a faulted one.
                    if (!t.IsCanceled)
                    {
                        _dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this,
                                "Добавление  раздела НДС",
                                "Не удалось добавить раздел НДС. Начало",
                                () => { CanCloseDialog = true; },
                                () =>
                                {
                                    var host = _hostFactory.CreateHost();
                                    var catalog = _catalog.Clone();
                                    DialogRequest.Raise(host);
                                    _regionManager.RequestNavigate(host.RegionName, ViewNames.TaxAddDocumentView);
                                    ((IView<ITaxAddDocumentViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Cast<object>().Single()).ViewModel.Initialize(_document, _formInfo, _viewMode, IncludedDocuments, _connection, _document.RelatedRoute, IncludesSaveCallback, catalog);
                                }));
                    }
                });
        }

        /// <summary>
        /// Receives the documents chosen in the add-part dialog and shows their count in
        /// DocCommandInfo (three documents give "3"). When a sync strategy exists for the form's
        /// KND and version, it merges them into _document. The form is then re-rendered from the
        /// document's bytes and marked changed once rendering finishes.
        /// </summary>
        private void IncludesSaveCallback(IEnumerable<IDocument> includedDocuments)
        {
            // _formInfo.Version.Value throws when the form info has no version.
            var strat = _syncDocumentContentFactory.GetSyncStrategyFor(_formInfo.KND, _formInfo.Version.Value);
            IncludedDocuments = includedDocuments;
            DocCommandInfo = IncludedDocuments.Count().ToString();

            if (strat != null)
            {
                strat.SyncDocumentContent(_document, IncludedDocuments);
            }

            RefreshVisualForm(_document.Content.ReadAllBytes(), () => FormChanged = true);
        }

        /// <summary>
        /// Freezes the indicator and builds a new renderer on a Task.Factory task; the first
        /// factory call renders the given bytes in View mode, the second builds one from form info
        /// and catalog alone.
        /// </summary>
        private void RefreshVisualForm(byte[] content, Action afterAction = null)
        {
            _freezeIndeicator.Freeze();
            var cancellationTokenSource = new CancellationTokenSource();

            Task.Factory.StartNew(
                _errorsHandlerService.CreateFunction(this,
                    "RefreshVisualForm",
                    "Обновление визуальной формы",
                    "Произошла ошибка при обновлении формы. Начало",
                    () => _formRendererFactory.CreateRenderer(_formInfo, _catalog, ViewMode.View, content, ControllerValidationEventHabdler).Result,
                    () => _formRendererFactory.CreateRenderer(_formInfo, _catalog, ControllerValidationEventHabdler).Result)
            ,cancellationTokenSource.Token)
                .ContinueWith(t =>
                {
                    // The new renderer and afterAction are applied only when the task was
                    // cancelled or its result reports IsNotEmpty; otherwise the current renderer
                    // stays in place.
                    if(t.IsCanceled || t.Result.IsNotEmpty)
                    {
                        SetRenderer(t.Result);
                        // afterAction may be null; it runs on the UI thread after the renderer has
                        // been assigned.
                        _dispatcherService.ExecuteInUIThread(() => afterAction?.Invoke());
                    }
                });
        }

        /// <summary>
        /// Creates and configures a new IDocument for _formInfo; the wrapped action runs
        /// immediately on the calling thread, and its failure action sets CanCloseDialog.
        /// </summary>
        private void CreateDocument()
        {
            var create = _errorsHandlerService.CreateAction(this,
                "CreateDocument",
                "Создание нового документа",
                "Произошла ошибка при создании нового документа.",
                () => { CanCloseDialog = true; },
                () =>
                {
                    // When no connection is set yet, it is resolved from the current _document
                    // inside a unit-of-work scope.
                    if (_connection == null)
                    {
                        using (_uowService.GetScope())
                        {
                            _connection = GetConnectionForDocument(_document);
                        }
                    }

                    //устнавливаем кодтип контента как все
                    var docContentType = DocumentContentType.All;
                    // The content type is chosen by KND: obrKND gives InfoInsufficient, 1151078
                    // gives Ndfl2, 1110017 gives PersonalCard, and any other KND keeps All.
                    if(_formInfo.KND == obrKND)
                    {
                        docContentType = DocumentContentType.InfoInsufficient;
                    }
                    if(_formInfo.KND == "1151078")
                    {
                        docContentType = DocumentContentType.Ndfl2;
                    }
                    if(_formInfo.KND == "1110017")
                    {
                        docContentType = DocumentContentType.PersonalCard;
                    }
                    var docBuilder = _dalFacade.Repositories.DocumentRepository.CreateNew();
                    // GetCurrentRoute throws when _routeIdentifier names no route of _connection,
                    // so the route must be chosen before creation.
                    _document = docBuilder
                        .CreationDate(DateTime.Now)
                        .Knd(_formInfo.KND)
                        .Version(_formInfo.Version.Value)
                        .WithDocumentContentType(docContentType)
                        //устанавливаем маршрут который расчитали в LoadDocument
                        .ForRoute(GetCurrentRoute())
                        .Done();
                    _document.Viewed = true;

                    _document.Order693ContentType = ContentType.Generated;
                    //определяем логина
                    _document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
                    //записываем код налогового органа
                    _document.TaxDepartmentCode = int.Parse(_document.RelatedRoute.TaxCode);
                    // The relay code is 0 when the connection has no one-window tax code; both
                    // codes go through int.Parse, which throws on non-numeric text.
                    _document.RelayTaxDepartmentCode = !string.IsNullOrEmpty(_connection.OneWindowTaxCode) ? int.Parse(_connection.OneWindowTaxCode) : 0;

                    //записываем название документа
                    DocumentName = _infoFactory.GetName(_document);

                    // The tax part is created only when both the working period and the working
                    // year are in the module environment; the year parameter must hold a boxed int
                    // for the cast.
                    if (_moduleEnvironment.Contains(ModuleEnvironmentParams.WorkingDocumentPeriod) && _moduleEnvironment.Contains(ModuleEnvironmentParams.WorkingDocumentYear))
                    {
                        _document.CreateTax()
                            .Name(DocumentName)
                            .Order693PeriodCode((string)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.WorkingDocumentPeriod))
                            .Year((int)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.WorkingDocumentYear))
                            .Build();
                    }

                    if(_document.IsInfoRequest)
                    {
                        Theme = "Обращение налогоплательщика";
                    }

                    //обновляем доступные команды
                    ConfigureCommandsForDocument();
                });

            create();
        }

        /// <summary>
        /// Copies the GeneratedContent stream from the module environment into the document when
        /// present. The source is rewound before the copy and the document content after it, so
        /// both are read from their start; without that parameter the content is left unchanged.
        /// </summary>
        private void GenerateContent()
        {
            if (_moduleEnvironment.Contains(ModuleEnvironmentParams.GeneratedContent))
            {
                var generatedContent = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.GeneratedContent) as Stream;

                generatedContent.Position = 0;
                _document.Content.WriteData(generatedContent);
                _document.Content.Position = 0;
            }
        }

        /// <summary>
        /// Blocks until the renderer task finishes and installs the renderer. In Deferred and
        /// Update modes it then puts the renderer into its changed state before any edit, and
        /// finally sets whether attachments can be edited.
        /// </summary>
        private void DisplayDocument()
        {

            //устанавливаем визуальную форму
            var task = CreateRenderer();
            Task.WaitAll(task);
            SetRenderer(task.Result);

            //формируем форму для возможности редактирования
            switch (_viewMode)
            {
                case ViewMode.Deferred:
                    FormChanged = true;
                    break;
                case ViewMode.Update:
                    FormChanged = true;
                    break;
            }

            SetButtonsVisibility();
        }

        /// <summary>
        /// Handles validation requests from form controls. On the UI thread it creates an unstarted
        /// task that regenerates content and runs DoValidation, attaches a continuation that
        /// reports back on the UI thread, and then starts the task.
        /// </summary>
        private void ControllerValidationEventHabdler(object sender, ValidationCallbackArgs e)
        {
            _dispatcherService.ExecuteInUIThread(() =>
            {
                var validationTask = new Task<ValidationResultCollection>(() =>
                {
                    //метод формирует документ для проверок
                    GenerateContent();
                    return _validatioHandlerService.DoValidation(_connection, _document, _document.RelatedRoute);
                });

                validationTask.ContinueWith(t =>
                {
                    validationTask.Dispose();
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        // On success the errors go to e.ValidateDataDelegate. In New mode
                        // ActualData is called only for its side effect of marking the form
                        // changed, and the content type is set to Generated.
                        if (!t.IsFaulted)
                        {
                            var validResult = t.Result;
                            e.ValidateDataDelegate(validResult.Errors);
                            if (_viewMode == ViewMode.New)
                            {
                                ActualData();
                                _document.Order693ContentType = ContentType.Generated;
                            }
                        }
                        else
                        {
                            Exception ex = t.Exception;
                            // Nested AggregateExceptions are unwrapped down to the first
                            // non-aggregate exception. For example, an aggregate wrapping an
                            // aggregate wrapping an InvalidOperationException yields the
                            // InvalidOperationException, which is logged and passed back wrapped
                            // in InnerException.
                            while (ex is AggregateException && ex.InnerException != null)
                                ex = ex.InnerException;

                            _logger.Log("Произошла ошибка при проверке документа через контролы заполнения. Начало: " + ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                            e.ValidateDataDelegate(new InnerException(ex));
                        }

                        t.Dispose();
                    });

                });
                validationTask.Start();
            });
        }


        private void SetButtonsVisibility()
        {
            // Attachments can be edited in every mode except View.
            CanEditAttachments = _viewMode != ViewMode.View;
        }

        /// <summary>
        /// Chooses how the renderer is built from _viewMode: Update renders a route template or an
        /// empty form, New and View render the stored content, Deferred renders stored content in
        /// Update mode, and any other mode returns null.
        /// </summary>
        private Task<IFormRenderer> CreateRenderer()
        {
            switch (_viewMode)
            {
                case ViewMode.Update:
                    // A template with the same KND and version is searched in the current route
                    // inside a read-only scope. When one is found, today's date in dd.MM.yyyy form
                    // is written into the print-date parameter and the result is rendered as a New
                    // form.
                    using (_uowService.GetReadonlyScope())
                    {
                        //попытаемся получить шаблон формы для заполнения пустого документа (прототип)
                        var templateForm = GetCurrentRoute()
                            .Templates.FirstOrDefault(t => t.Knd == _document.Knd && t.Version == _document.Version);

                        if (templateForm != null)
                        {
                            //если есть то загружаем из шаблона, сделано для правильной печати прототипов
                            var actualTransform = _docTransformFactory
                                .GetParamInXmlTransform(DateTime.Today.ToString("dd.MM.yyyy"), TaxParamNames.PrintCurrentDate);

                            var data = actualTransform.Transform(templateForm.Content.ReadAllBytes());
                            //загрузили из шаблона
                            return _formRendererFactory.CreateRenderer(_formInfo, _catalog, ViewMode.New, data, ControllerValidationEventHabdler);
                        }
                    }
                    //просто создаем для перегенерации визуальной формы
                    return _formRendererFactory.CreateRenderer(_formInfo, _catalog, ControllerValidationEventHabdler);
                case ViewMode.New:
                case ViewMode.View:
                    // Empty stored content throws unless the inf:CanOpenDocumentsWithoutContent
                    // setting is true.
                    if (_document.Content.Length == 0 &&
                        !_settings.GetSetting<bool>("inf:CanOpenDocumentsWithoutContent"))
                    {
                        throw new Exception("У документа отсутствует содержимое");
                    }

                    // Without form info, the form name is read from the content itself and kept in
                    // _formName.
                    if (_formInfo == null)
                    {
                        _formName = _schemasFacade.GetFormName(_document.Content);
                        return _formRendererFactory.CreateRenderer(_formName, _catalog, _viewMode, _document.Content
                            .ReadAllBytes(), ControllerValidationEventHabdler);
                    }
                    else
                    {
                        return _formRendererFactory.CreateRenderer(_formInfo, _catalog, _viewMode, _document.Content.ReadAllBytes(), ControllerValidationEventHabdler);
                    }
                case ViewMode.Deferred:
                    return _formRendererFactory.CreateRenderer(_formInfo, _catalog, ViewMode.Update, _document.Content
                            .ReadAllBytes(), ControllerValidationEventHabdler);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fills the document's tax part from values found in the content, falling back to the
        /// module environment.
        /// </summary>
        private void AddTax(IDocument document, Stream actualData)
        {
            actualData.Position = 0;

            var reportPeriodAsString = (string)_searchParams.GetParamValue(actualData, TaxParamNames.ReportingYear);
            int? reportYear = null;

            // A year that does not parse as an integer falls back to the working year, and stays
            // null when that is also absent.
            if (int.TryParse(reportPeriodAsString, out var reportPeriodAsInt))
            {
                reportYear = reportPeriodAsInt;
            }
            else if (_moduleEnvironment.Contains(ModuleEnvironmentParams.WorkingDocumentYear))
            {
                reportYear = (int)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.WorkingDocumentYear);
            }

            var reportPeriodCode = (string)_searchParams.GetParamValue(actualData, TaxParamNames.ReportingPeriodCode);
            // The period code falls back to the working period only when the content gives null or
            // empty text.
            if (string.IsNullOrEmpty(reportPeriodCode) && _moduleEnvironment.Contains(ModuleEnvironmentParams.WorkingDocumentPeriod))
            {
                reportPeriodCode = (string)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.WorkingDocumentPeriod);
            }

            var correctionNumberAsString = (string)_searchParams.GetParamValue(actualData, TaxParamNames.NumberOfCorrectionRequests);

            int? correctionNumber = null;
            // A correction number that is not an integer stays null.
            if (int.TryParse(correctionNumberAsString, out var correctionNumberAsInt))
            {
                correctionNumber = correctionNumberAsInt;
            }

            var name = _infoFactory.GetName(document);

            //если у документа нету создаем и обновляем тип контента и наименование
            if (document.Tax.IsNull())
            {
                // A new tax part gets a year and correction number only when they were found,
                // while an existing one defaults to correction 0 and the current year. The period
                // code is written in both cases even when null, and an existing part's name is
                // updated only for Ndfl6 content.
                var taxBuilder = document.CreateTax()
                    .Order693PeriodCode(reportPeriodCode)
                    .Name(name);
                if (reportYear.HasValue)
                {
                    taxBuilder.Year(reportYear.Value);
                }

                if (correctionNumber.HasValue)
                {
                    taxBuilder.CorrectionNumber(correctionNumber.Value);
                }
                taxBuilder.Build();
            }
            else
            {
                var tax = document.Tax;
                tax.CorrectionNumber = correctionNumber ?? 0;
                if (document.ContentType == DocumentContentType.Ndfl6)
                {
                    tax.Name = name;
                }
                tax.Order693PeriodCode = reportPeriodCode;
                tax.Year = reportYear ?? DateTime.Now.Year;
            }
        }

        /// <summary>
        /// Получение подключения для документа
        /// Для входящих докуменов нужно определить документ по sender в описании маршрута
        /// Для других нужно найти документ по идентификатору маршрута
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private IConnection GetConnectionForDocument(IDocument document)
        {
            // Every document, whatever its direction, is matched only by its route identifier
            // among available connections. A null document gives null, and First throws when no
            // connection matches.
            if (document == null)
            {
                return null;
            }

            var connRepo = _dalFacade.Repositories.ConnectionRepository;

            var connParams = new ConnectionQueryParam()
            {
                IsAvailable = true,
                RouteIdentifier = document.RelatedRoute.Identifier.ToString()
            };

            var connections = connRepo.Query(connParams);
            var connection = connections.First();

            return connection;
        }

        private void SetDocumentViewed()
        {
            // Marks _document viewed, then publishes four events in order: a document change with
            // its info, a tree update for this connection's document package node, a Tax
            // view-state change for the package inbox, and a counters recalculation with a null
            // payload.
            _documentStatusService.SetViewStatus(_document, true, _connection);

            _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(_infoFactory.GetInfoAbout(_document)));

            _eventAggregator.GetEvent<TaxTreeNodeSelectionEvent>()
                .Publish(new TaxTreeNodeSelectionArg(
                    NavigationTreeSelectionMode.Update, NavigationTreeNodes.DocumentPackage, _connection.Identifier));

            //посылаем событие обновления статуса для инбокса пакетов
            _eventAggregator.GetEvent<DocumentViewStateChangedEvent>()
                .Publish(new DocumentViewStateChangedEvent
                {
                    DocumentIdentifier = _document.Identifier.ToString(),
                    IsViewed = true,
                    modulType = ModuleType.Tax
                });

            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
        }

        /// <summary>
        /// Converts a decimal version to Version, replacing ',' so the decimal separator of the
        /// current culture does not matter. For example, 5.01m gives "5.01" and Version 5.1, while
        /// 5m has one part and becomes Version 5.0.
        /// </summary>
        private Version GetVersion(decimal version)
        {
            var versionAsString = version.ToString().Replace(',', '.');

            if (versionAsString.Split('.').Count() < 2)
            {
                return new Version(int.Parse(versionAsString), 0);
            }

            return new Version(versionAsString);

        }

        /// <summary>
        /// Opens a new dialog host and navigates its region to the named view.
        /// </summary>
        private void ShowModalView(string view)
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, view);
        }

        /// <summary>
        /// Same as the string overload, but puts the given view instance into the host region
        /// directly instead of navigating.
        /// </summary>
        private void ShowModalView(object view)
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, view);
        }

        /// <summary>
        /// Returns the document bytes as they currently stand. In View mode, or when no visual form
        /// exists, these are the stored content; otherwise they are the renderer's content, waited
        /// for synchronously. With needUpdateDocumentId true, the default, the form is also marked
        /// changed.
        /// </summary>
        private byte[] ActualData(bool needUpdateDocumentId = true)
        {
            if (_viewMode == ViewMode.View || VisualReportForm == null)
            {
                return _document.Content.ReadAllBytes();
            }

            var task = _formRenderer.GetDocumentContent(needUpdateDocumentId);
            Task.WaitAll(task);
            if (needUpdateDocumentId)
            {
                FormChanged = true;
            }

            return task.Result;
        }

        /// <summary>
        /// Reads false in View mode whatever the renderer reports; otherwise it mirrors the
        /// renderer's FormHasChanged. The setter calls exactly one renderer method per value and
        /// does not check the mode.
        /// </summary>
        private bool FormChanged
        {
            get
            {
                if (_viewMode == ViewMode.View)
                {
                    return false;
                }

                return _formRenderer.FormHasChanged;
            }

            set
            {
                if (!value)
                {
                    _formRenderer.SetToNotChangedState();
                }
                if (value)
                {
                    _formRenderer.SetToChangedState();
                }
            }
        }

        /// <summary>
        /// A document is ready when its accept state is None and it needs no user acceptance, and
        /// it is either outgoing, encrypted and not yet sent, or has IsDocument set. An outgoing
        /// encrypted document that was already sent qualifies only through IsDocument.
        /// </summary>
        private bool IsReadyToSend(IDocument doc)
        {
            var hasCrypt = doc.CryptDate != null;
            var isNotSent = doc.SentReceiveDate == null;
            var isOutgoing = doc.Direction == Direction.Outgoing;
            var isAcl = doc.AcceptState == DocumentAcceptState.None;
            var result = (isAcl && !doc.IsRequiresUserAccept && ((hasCrypt && isNotSent && isOutgoing) || doc.IsDocument));

            return result;
        }

        /// <summary>
        /// Disposes the previous renderer before replacing it and sets VisualReportForm on the UI
        /// thread. It also subscribes to structure-visibility changes so IsShowingStructure follows
        /// the new renderer and raises PropertyChanged.
        /// </summary>
        private void SetRenderer(IFormRenderer renderer)
        {
            //убираем ссылку на старый рендерер
            (_formRenderer as IDisposable)?.Dispose();

            _formRenderer = renderer;

            _dispatcherService.ExecuteInUIThread(() =>
            {
                VisualReportForm = _formRenderer.GetVisualForm();
            });

            //подписываемся на изенения интересующие нас сообщения
            if (_formRenderer is IStructureNotification msgFormRenderer)
            {
                msgFormRenderer.OnChangeStructureShowing += delegate(bool isShowing) { IsShowingStructure = isShowing; RaisePropertyChanged(() => IsShowingStructure); };
            }
        }

        private ITaxRoute GetCurrentRoute()
        {
            // Throws when no route of the connection matches _routeIdentifier, instead of
            // returning null.
            return _connection.Routes.FirstOrDefault(r => r.Identifier == _routeIdentifier) ?? throw new Exception("В подключении не найден маршрут документа");
        }

        private Representative GetProcurationInfo()
        {
            // Builds the representative from the procuration content of the connection and the
            // current route.
            return Representative.GetRepresentative(_procurationService.GetProcurationContent(_connection, GetCurrentRoute()));
        }

        /// <summary>
        /// Moves the document to another route, aligns the content's tax authority code and KPP
        /// with it, rebuilds the catalog and re-renders the form. continueAction runs once the new
        /// form reports it has loaded.
        /// </summary>
        private void ChangeRoute(ITaxRoute selectedRoute, string taxCodeFromXml, string kppFromXml, byte[] actualContent, Action continueAction)
        {
            _freezeIndeicator.Freeze();

            _routeIdentifier = selectedRoute.Identifier;
            _document.RelatedRoute = selectedRoute;
            //обновляем код налогового органа
            _document.TaxDepartmentCode = int.Parse(_document.RelatedRoute.TaxCode);

            // если в контенте не проставлен налоговый код или кпп - перепишем найденным или которые на маршруте
            if (taxCodeFromXml != selectedRoute.TaxCode || (kppFromXml ?? string.Empty) != (selectedRoute.KppString ?? string.Empty))
            {
                // Both values are rewritten whenever either differs, with a null KPP on either
                // side treated as empty; for example, a null KPP in the content against an empty
                // route KPP counts as equal.
                var actualTransform = _docTransformFactory
                    .GetParamInXmlTransform(selectedRoute.TaxCode, TaxParamNames.TaxAuthorityCode)
                    .Next(_docTransformFactory.GetParamInXmlTransform(selectedRoute.KppString,
                        TaxParamNames.TaxpayerRepresentative));

                actualContent = actualTransform.Transform(actualContent);
            }

            // The catalog reads content through a closure over actualContent, so it sees the
            // rewritten bytes.
            _catalog = _paramsFactory.CreateCatalog(_connection, _document, () => actualContent);

            RefreshVisualForm(actualContent, () =>
            {
                Task.Factory.StartNew(() =>
                {
                    // The wait polls every 50 ms on a separate task, so the UI thread is not
                    // blocked while the form finishes loading.
                    while (!_formRenderer.IsLoadComplete)
                    {
                        Thread.Sleep(50);
                    }
                    continueAction.Invoke();
                });
            });
        }

        #endregion      
    }
}
