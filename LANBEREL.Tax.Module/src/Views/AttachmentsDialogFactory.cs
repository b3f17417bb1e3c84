/*
 * Builds each attachment dialog as a new view wrapped around a newly built view model, passing on
 * services that the constructor receives once. Each create method hands its view model only the
 * services that view model's constructor takes, in that constructor's own order, plus the caller's
 * document and view mode. The inventory and impossibility variants also forward the caller's save
 * callback. The factory keeps no state between calls beyond the injected references, so every
 * dialog starts from fresh view-model state.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Shared creation policy makes the container hand one factory instance to every importer; only
    /// the factory is shared, while each call still builds its own view and view model.
    /// </summary>
    [Export(typeof (IAttachmentsDialogFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AttachmentsDialogFactory : IAttachmentsDialogFactory
    {
        /// <summary>
        /// These references are kept only to be forwarded; no method here calls any of them
        /// directly.
        /// </summary>
        private readonly IAttachmentsService _attachmentsService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly IFormSchemasFacade _schemasFacade;
        /// <summary>
        /// The transport facade and search service reach only the list, inventory and impossibility
        /// view models.
        /// </summary>
        private readonly ITransportLayerFacade _transportFacade;
        private readonly ISearchParamEngineService _searchParam;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// The dialog, content-type and file services reach only the impossibility and simple
        /// reorganization view models.
        /// </summary>
        private readonly IDialogService _dialogService;
        private readonly IContentTypeService _contentTypeService;
        private readonly IFileService _fileService;
        private readonly ITaxPrintFacade _printFacade;
        private readonly IDocumentParamsCatalogFactory _paramsFactory;

        /// <summary>
        /// Arguments are stored as given with no checks, so a null service shows up only when a
        /// view model that received it uses it.
        /// </summary>
        public AttachmentsDialogFactory(IAttachmentsService attachmentsService, IEventAggregator eventAggregator,
            ITaxUoWService uowService, ITaxDalFacade dalFacade, IHostContentFactory hostFactory, 
            IRegionManager regionManager, IFormSchemasFacade schemasFacade, 
            ITransportLayerFacade transportFacade, ISearchParamEngineService searchParam, 
            IDocumentInfoFactory docInfoFactory, ILoggerFacade logger, IDialogService dialogService,
            IContentTypeService contentTypeService, IFileService fileService, ITaxPrintFacade printFacade, IDocumentParamsCatalogFactory paramsFactory)
        {
            _attachmentsService = attachmentsService;
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _schemasFacade = schemasFacade;
            _transportFacade = transportFacade;
            _searchParam = searchParam;
            _docInfoFactory = docInfoFactory;
            _logger = logger;
            _dialogService = dialogService;
            _contentTypeService = contentTypeService;
            _fileService = fileService;
            _printFacade = printFacade;
            _paramsFactory = paramsFactory;
        }

        /// <summary>
        /// Explicit interface implementation: callable only through IAttachmentsDialogFactory, not
        /// on the class type.
        /// </summary>
        AttachmentsListView IAttachmentsDialogFactory.Create(IDocument document, ViewMode viewMode)
        {
            // This view model is not given the dialog, content-type or file services, unlike the
            // impossibility-to-present variant.
            return new AttachmentsListView(new AttachmentsListViewModel(document, _attachmentsService, viewMode,
                _eventAggregator, _uowService, _dalFacade, _hostFactory, _regionManager, _schemasFacade, _transportFacade, _searchParam, _docInfoFactory, _logger, _printFacade, _paramsFactory));
        }

        /// <summary>
        /// saveMainDocumentAction is passed to the view model so it can obtain the saved main
        /// document on demand; the factory never calls it itself.
        /// </summary>
        public IView<IInventoryAttachmentsListViewModel> CreateInventoryAttachmentsListView(IDocument document, ViewMode viewMode, Func<IDocument> saveMainDocumentAction)
        {
            // The save callback goes between the document info factory and the logger; positional
            // arguments of the same interface types could be swapped silently, so match this
            // constructor's parameter list when changing it.
            return new InventoryAttachmentsListView(new InventoryAttachmentsListViewModel(document, _attachmentsService, viewMode,
                _eventAggregator, _uowService, _dalFacade, _hostFactory, _regionManager, _schemasFacade, _transportFacade, _searchParam, _docInfoFactory, saveMainDocumentAction, _logger, _printFacade, _paramsFactory));
        }

        /// <summary>
        /// Despite the method name, this returns the view, and the view model is reachable only
        /// through that view.
        /// </summary>
        public IView<IImpossPresentAttachmentsViewModel> CreateImpossPresentAttachmentsViewModel(IDocument document, ViewMode viewMode, Func<IDocument> saveMainDocumentAction)
        {
            // This is the only view model built with the transport, search, dialog, content-type
            // and file services all together, alongside the save callback.
            return new ImpossPresentAttachmentsView(new ImpossPresentAttachmentsViewModel(document, _attachmentsService, viewMode,
                _eventAggregator, _uowService, _dalFacade, _hostFactory, _regionManager, _schemasFacade, _transportFacade, _searchParam, _docInfoFactory, saveMainDocumentAction, _logger, _dialogService, _contentTypeService, _fileService, _printFacade, _paramsFactory));
        }

        /// <summary>
        /// No save callback is passed here, so this view model gets no way from the factory to
        /// obtain the saved main document.
        /// </summary>
        public IView<ISimpleBuhReorgAttachmentsViewModel> CreateSimpleBuhReorgAttachmentsViewModel(IDocument document, ViewMode viewMode)
        {
            // Unlike the list variants, no transport facade or search service is passed here.
            return new SimpleBuhReorgAttachmentsView(new SimpleBuhReorgAttachmentsViewModel(document, _attachmentsService,
                viewMode,
                _eventAggregator, _uowService, _dalFacade, _hostFactory, _regionManager, _schemasFacade, _docInfoFactory, _logger, _dialogService, _contentTypeService, _fileService, _printFacade, _paramsFactory));
        }

        /// <summary>
        /// The groups view model snapshots the document's attachments in its constructor, and
        /// closing without saving writes that snapshot back to the document. Changes made to the
        /// document after this call and before the dialog closes are therefore lost on a plain
        /// close.
        /// </summary>
        public IView<IAttachmentGroupsListViewModel> CreateAttachmentGroupsListView(IDocument document, ViewMode viewMode)
        {
            // The argument order differs from the other view models (uowService before
            // eventAggregator, viewMode near the end); keep it in line with this constructor's
            // signature when editing.
            return new AttachmentGroupsListView(
                new AttachmentGroupsListViewModel(document, _uowService, _dalFacade, _eventAggregator, _hostFactory, 
                _regionManager, _schemasFacade, _docInfoFactory, _logger, viewMode, _attachmentsService, _printFacade, _paramsFactory));
        }
    }
}
