/*
 * Imports one report file and wraps the resulting document in follow-up activities. InnerRun picks
 * an importer from the content type and, for declarations, the KND code. It gives the importer the
 * company INN, route KPP and procuration setting, and imports the file into a document. From that
 * document it builds the remove, view, check and send activities, then writes user history and a
 * dirty statistics counter. RefreshActivities reloads that document and rebuilds the activities
 * from it, so it and GetFormedDocumentIdentifier depend on a successful InnerRun having set
 * _formedDocument. Import errors go to the progress sink and halt the activity; they are not
 * rethrown.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.UnitOfWork;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Crypto;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Imports one report file for a given company and route, then exposes remove, view, check and
    /// send activities for the resulting document.
    /// </summary>
    internal sealed class FileDocImportActivity : Activity, IDocumentImportActivity
    {
        /// <summary>
        /// KND code compared against fixed literals in InnerRun; it only matters for DeclarationTxt
        /// and DeclarationXml content.
        /// </summary>
        private string _knd;
        private IConnection _targetConnection;
        private ITaxRoute _targetRoute;
        private string _documentFilePath;
        private DocumentContentType _docType;
        /// <summary>
        /// Set only from importer.ImportedDocument after Import returns; everything built
        /// afterwards and RefreshActivities read it.
        /// </summary>
        private IDocument _formedDocument;
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;
        private ISearchParamEngineService _searchService;
        /// <summary>
        /// Handed to the importers; the separate _documentInfoFactory field is what
        /// SendDocumentActivity receives.
        /// </summary>
        private IDocumentInfoFactory _docInfoFactory;
        private IEventAggregator _eventAggregator;
        private ITaxTalmetraService _talmetraService;
        private ICameralCheckService _cameralService;
        private IHostContentFactory _hostFactory;
        private IRegionManager _regionManager;
        private ITaxActivitiesSet _taxActivities;
        private ITaxReportingStatisticRepository _reportingStatistic;
        private IAttachmentsService _attachmentsService;
        private IAutoCreationBuilderFactory _autoCreationFactory;
        private ITransportLayerFacade _transportFacade;
        /// <summary>
        /// Passed on unchanged to Knd1110310Importer and to every SendDocumentActivity this class
        /// creates.
        /// </summary>
        private System.Func<string, bool> _showConfirmFunc;
        private readonly IProcurationService _procurationService;
        private readonly IFileNameTransformsFactory _fileNameTransforms;
        private IWindowsIdentifyService _windowsIdentifyService;
        private IDocumentInfoFactory _documentInfoFactory;
        private readonly IUserHistoryService _userHistoryService;
        private readonly IFileService _fileService;
        private readonly IDialogService _dialogService;
        private readonly ICryptoService _cryptoService;

        /// <summary>
        /// Stores its dependencies and does no work; nothing is imported until Run calls InnerRun.
        /// </summary>
        public FileDocImportActivity(
            string knd,
            IConnection connection,
            ITaxRoute targetRoute,
            string documentFilePath,
            DocumentContentType docType,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            ISearchParamEngineService searchService,
            IDocumentInfoFactory docInfoFactory,
            IEventAggregator eventAggregator,
            ITaxTalmetraService talmetraService,
            ICameralCheckService cameralService,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            ITaxActivitiesSet taxActivities ,
            ITaxReportingStatisticRepository reportingStatistic,
            IAttachmentsService attachmentsService,
            IAutoCreationBuilderFactory autoCreationFactory,
            ITransportLayerFacade transportFacade,
            System.Func<string, bool> showConfirmFunc,
            IProcurationService procurationService,
            IFileNameTransformsFactory fileNameTransforms,
            IWindowsIdentifyService windowsIdentifyService,
            IDocumentInfoFactory documentInfoFactory,
            IUserHistoryService userHistoryService,
            IFileService fileService,
            IDialogService dialogService,
            ICryptoService cryptoService)
        {
            _knd = knd;
            _documentFilePath = documentFilePath;
            _targetRoute = targetRoute;
            _targetConnection = connection;
            _docType = docType;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _searchService = searchService;
            _docInfoFactory = docInfoFactory;
            _eventAggregator = eventAggregator;
            _talmetraService = talmetraService;
            _cameralService = cameralService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _taxActivities = taxActivities;
            _reportingStatistic = reportingStatistic;
            _attachmentsService = attachmentsService;
            _autoCreationFactory = autoCreationFactory;
            _transportFacade = transportFacade;
            _showConfirmFunc = showConfirmFunc;
            _procurationService = procurationService;
            _fileNameTransforms = fileNameTransforms;
            _windowsIdentifyService = windowsIdentifyService;
            _documentInfoFactory = documentInfoFactory;
            _userHistoryService = userHistoryService;
            _fileService = fileService;
            _dialogService = dialogService;
            _cryptoService = cryptoService;

            // These stay null until an import succeeds; callers must check them before use.
            this.RemoveActivity = null;
            this.CheckActivity = null;
            this.ViewActivity = null;
        }

        /// <summary>
        /// The importer is created before the try block, so an exception thrown by an importer
        /// constructor leaves this method instead of being reported through progress.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            IFileImporter importer = null;

            // Определяем какой класс будет реализовывать алгоритм импортирования
            switch (_docType)
            {
                // Text declarations with KND 1151038 or 1151024 get dedicated importers; any other
                // code falls back to the generic text importer.
                case DocumentContentType.DeclarationTxt:
                    switch (_knd)
                    {
                        case "1151038":
                            importer = new Knd1151038TextImporter(_dalFacade, _uowService, _searchService, _docInfoFactory, _fileNameTransforms, _windowsIdentifyService);
                            break;
                        case "1151024":
                            importer = new Knd1151024TextImporter(_dalFacade, _uowService, _searchService, _docInfoFactory, _fileNameTransforms, _windowsIdentifyService);
                            break;
                        default:
                            importer = new TextTaxFileImporter(_dalFacade, _uowService, _searchService, _docInfoFactory, _fileNameTransforms, _windowsIdentifyService);
                            break;
                    }
                    break;

                // XML declarations with KND 1110018, 1115104 or 1110310 get dedicated importers;
                // all other codes use the generic XML tax importer.
                case DocumentContentType.DeclarationXml:
                    switch (_knd)
                    {
                        case "1110018":
                            importer = new Knd1110018Importer(_dalFacade, _uowService, _searchService, _docInfoFactory, _fileNameTransforms, _windowsIdentifyService);
                            break;
                        case "1115104":
                            // This importer takes attachments, auto-creation and transport
                            // services and none of the file-name or identity services the others
                            // get.
                            importer = new OnGuchsfaktFileImporter(_attachmentsService, _dalFacade, _uowService, _searchService, _docInfoFactory, _autoCreationFactory, _transportFacade);
                            break;
                        case "1110310":
                            // The only importer given the confirm callback and the file, dialog,
                            // crypto and procuration services.
                            importer = new Knd1110310Importer(_dalFacade, _uowService, _searchService, _docInfoFactory, _fileNameTransforms, _windowsIdentifyService, _showConfirmFunc, _fileService ,_dialogService, _cryptoService, _procurationService);
                            break;
                        default:
                            importer = new XmlTaxFileImporter(_dalFacade, _uowService, _searchService, _docInfoFactory, _fileNameTransforms, _windowsIdentifyService);
                            break;
                    }
                    break;

                // Query files use one importer whatever the KND code.
                case DocumentContentType.QueryXml:
                    importer = new XmlQueryFileImporter(_dalFacade, _uowService, _searchService, _docInfoFactory, _fileNameTransforms, _windowsIdentifyService);
                    break;
                    // Other and any unknown content type are treated as XML tax files.
                    case DocumentContentType.Other:
                default:
                    importer = new XmlTaxFileImporter(_dalFacade, _uowService, _searchService, _docInfoFactory, _fileNameTransforms, _windowsIdentifyService);
                    break;
            }

            try
            {
                // The importer needs the INN, KPP and procuration setting before Import is called.
                importer.Inn = _targetConnection.Company.InnString;
                // INN comes from the connection's company and KPP from the target route, so the
                // same company can import under different KPP values.
                importer.Kpp = _targetRoute.KppString;
                importer.ChangeProcurationAccordingRoute = _targetConnection.ChangeProcurationAcordingRoute;

                // A CEO connection imports without procuration content; any other connection needs
                // the procuration for this connection and route.
                importer.Import(_documentFilePath,
                    _targetConnection.IsCeo ? null : _procurationService.GetProcurationContent(_targetConnection, _targetRoute), 
                    _docType, _targetRoute, _targetConnection);
                // The lines below dereference this document without a check, so if the importer
                // leaves it null the resulting exception ends up in the catch below.
                _formedDocument = importer.ImportedDocument;
                // The follow-up activities are created only after a successful import, because
                // they all need the formed document.
                this.RemoveActivity = _taxActivities.GetRemoveDocumentsActivity(new List
                 <IDocument>(){ _formedDocument }, _targetConnection, _formedDocument.IsDirty);
                // The view and check activities come from the activities set, while the send
                // activity below is constructed directly.
                this.ViewActivity = _taxActivities.GetDocumentViewActivity(_formedDocument);
                this.CheckActivity = _taxActivities.GetDocumentCheckActivity(_formedDocument);
                // Built with _documentInfoFactory and the confirm callback; RefreshActivities may
                // later replace it or set it to null.
                this.SendActivity = new SendDocumentActivity(_formedDocument, _targetConnection, _taxActivities, _documentInfoFactory, _showConfirmFunc);
                 // The history entry uses the same Id/FileName format as copies, with
                 // OriginalName, while the progress message below uses Name.
                 _userHistoryService.WriteHistory(UserActionType.ImportDoc, 
                                   string.Format("Id={0},FileName={1}", _formedDocument.Identifier, _formedDocument.OriginalName));
                 // A newly imported document is always counted as dirty, whatever its IsDirty
                 // value.
                 _reportingStatistic.IncrementCounter(_targetConnection.Company, _formedDocument.RelatedRoute, CounterType.Dirty);

                // Reached only after history and statistics were written, so a success message
                // implies both calls returned.
                progress.ReportProgress(string.Format(Text.ImportDocumentSuccess, _formedDocument.Name));
            }
            catch (Exception ex)
            {
                // On failure the activity is halted and the follow-up activities keep their
                // previous values.
                IsHalted = true;
                // The error is reported and swallowed; callers learn of the failure only through
                // IsHalted and the progress sink, and progress must be non-null here.
                progress.ReportError(ex);
            }
        }


        /// <summary>
        /// Typed as plain IActivity; both InnerRun and RefreshActivities replace it, and it is null
        /// until one of them runs.
        /// </summary>
        public IActivity RemoveActivity { get; private set; }

        public IDocumentCheckActivity CheckActivity { get; private set; }

        public IDocumentViewActivity ViewActivity { get; private set; }

        /// <summary>
        /// The constructor does not assign it, so it stays at its default until a successful
        /// import.
        /// </summary>
        public IDocumentSendActivity SendActivity { get; private set; }

        /// <summary>
        /// Valid only after a successful import; before that _formedDocument is null.
        /// </summary>
        public Guid GetFormedDocumentIdentifier()
        {
            return this._formedDocument.Identifier;
        }

        /// <summary>
        /// Переформирование активностей (для реимпорта документа), которые могли устареть (после изменения данных о подключении)
        /// </summary>
        public void RefreshActivities()
        {
            // Assigned inside the scope and used after it closes, so the includes below must load
            // everything the rebuilt activities read.
            IDocument refreshDoc;
            // The document is reloaded in a new scope with attachments, message, tax, signatures,
            // route and content, so the rebuilt activities see the current data.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.New))
            {
                // Attachments, related message, tax, signatures, route and content are chained
                // into one include set for the reload.
                var documentIncludesSet = _dalFacade.Includes.DocumentIncludes;
                IInclude<IDocument> documentIncludes = documentIncludesSet.LoadAttachments
                   .With(documentIncludesSet.IncludeRelatedMessage)
                   .With(documentIncludesSet.IncludeTax)
                   .With(documentIncludesSet.IncludeSignatures)
                   .With(documentIncludesSet.IncludeRoute)
                   .With(documentIncludesSet.IncludeContent);
                // Reload is passed _formedDocument, so calling RefreshActivities before a
                // successful import fails here.
                refreshDoc = _dalFacade.Repositories.DocumentRepository.Reload(_formedDocument, documentIncludes);
            }

            // The remove activity uses the reloaded dirty state, so the statistics counter it
            // decrements matches the current state.
            this.RemoveActivity = _taxActivities.GetRemoveDocumentsActivity(refreshDoc, _targetConnection, refreshDoc.IsDirty);
            // View and check are always rebuilt from the reloaded document, whatever state the
            // send activity is in.
            this.ViewActivity = _taxActivities.GetDocumentViewActivity(refreshDoc);
            this.CheckActivity = _taxActivities.GetDocumentCheckActivity(refreshDoc);
            // With no send activity to begin with, nothing more is rebuilt.
            if (SendActivity.IsNull())
                return;

            // A send activity that reports correct sending is cleared instead of rebuilt; an
            // incorrect one is recreated for the reloaded document.
            if (!this.SendActivity.IsDocumentSendCorrect)
            {
                this.SendActivity = new SendDocumentActivity(refreshDoc, _targetConnection, _taxActivities, _documentInfoFactory, _showConfirmFunc);
            }
            else
            {
                this.SendActivity = null;
            }
        }
    }
}
