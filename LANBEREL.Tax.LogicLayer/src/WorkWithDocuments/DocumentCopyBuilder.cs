/*
 * Builds a copier for one document and runs it. SetCopierForDocument must be called before Done,
 * which copies the stored document and returns the copies. A document whose KND and version have a
 * sync strategy from the content-sync factory gets NDSCopier, with that strategy, the archiver and
 * the unit-of-work service. Any other document gets DocumentCopier, with the attachments service.
 */
using System.Collections.Generic;
using TORDALOR.Utility.Common.Archiving;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Chooses the copier for a document: a form whose content is synchronized with its registries
    /// is copied with them, any other document alone.
    /// </summary>
    public class DocumentCopyBuilder : IDocumentCopyBuilder
    {
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;
        private readonly IAttachmentsService _attachmentsService;
        private readonly IArchiver _archiver;
        private readonly IDocumentContentSyncFactory _syncFactory;
        private readonly IWindowsIdentifyService _windowsIdentifyService;
        /// <summary>
        /// Both are set by SetCopierForDocument and read by Done; the builder keeps only the last
        /// document it was given.
        /// </summary>
        private IDocument _documentForCopy;
        private IDocumentCopier _copier;

        public DocumentCopyBuilder(ITaxDalFacade dalFacade, ITaxUoWService uowService, IAttachmentsService attachmentsService,
            IArchiver archiver, IDocumentContentSyncFactory syncFactory, IWindowsIdentifyService windowsIdentifyService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _attachmentsService = attachmentsService;
            _archiver = archiver;
            _syncFactory = syncFactory;
            _windowsIdentifyService = windowsIdentifyService;
        }

        public IDocumentCopyBuilder SetCopierForDocument(IDocument documentForCopy)
        {
            _documentForCopy = documentForCopy;
            var repository = _dalFacade.Repositories.DocumentRepository;
            var syncStrategy = _syncFactory.GetSyncStrategyFor(documentForCopy.Knd, documentForCopy.Version);
            // A null strategy means no registries are synchronized with the content, so the plain
            // copier is chosen.
            _copier = syncStrategy != null
                ? (IDocumentCopier) new NDSCopier(repository, _uowService, _archiver, syncStrategy, _windowsIdentifyService)
                : new DocumentCopier(repository, _attachmentsService, _windowsIdentifyService);
            // Returns the builder itself so that Done can be chained after it.
            return this;
        }

        public IEnumerable<IDocument> Done()
        {
            return _copier.Copy(_documentForCopy);
        }
    }
}
