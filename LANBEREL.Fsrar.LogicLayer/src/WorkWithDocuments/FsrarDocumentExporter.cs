/*
 * Writes stored documents' XML content to files. The Guid-based exports first load the document
 * with its content through GetDocument in a read-only scope. They then take the target path either
 * from a save-file dialog or by joining a target directory with the document's file name, and the
 * private Export writes Content through SaveXmlToStream. The byte-array overload does the same
 * with content passed in by the caller. Each public export catches any exception, logs its full
 * message at low priority and returns an error status carrying the message.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Repository;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.StreamExtensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Fsrar.LogicLayer.WorkWithDocuments
{
    public sealed class FsrarDocumentExporter : IFsrarDocumentExporter
    {
        #region Dependencies

        private readonly IFsrarUoWService _uowService;
        private readonly IFsrarDalFacade _dalFacade;
        private readonly IFileService _fileService;
        private readonly IDialogService _dialogService;
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;

        #endregion

        public FsrarDocumentExporter(IFsrarUoWService uowService, IFsrarDalFacade dalFacade, IFileService fileService, IDialogService dialogService, Microsoft.Practices.Prism.Logging.ILoggerFacade logger)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _fileService = fileService;
            _dialogService = dialogService;
            _logger = logger;
        }

        #region Implementation of IFsrarDocumentExporter

        /// <summary>
        /// Only checks that a document with this identifier exists; its content is not loaded.
        /// </summary>
        public bool CanExport(Guid documentIdentifier)
        {
            using (_uowService.GetReadonlyScope())
                return _dalFacade.Repositories.DocumentRepository.QueryExists(new FsrarDocumentQueryParam {Identifier = documentIdentifier.ToString()});
        }

        public OperationStatus Export(Guid documentIdentifier)
        {
            try
            {

                var targetDocument = GetDocument(documentIdentifier);

                var dialogResult = _dialogService.ExecuteSaveFileDialog(targetDocument.FileName);

                // First holds the dialog outcome and Second the chosen path. If the user cancels,
                // the method returns null rather than Success or an error, so callers must treat
                // null as cancelled.
                if (dialogResult.First == DialogResult.OK)
                {
                    Export(targetDocument, dialogResult.Second);
                    return OperationStatus.Success;
                }

                return null;

            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }

        }


        public OperationStatus Export(Guid documentIdentifier, string targetDir)
        {
            try
            {
                var targetDocument = GetDocument(documentIdentifier);

                // The file name stored on the document is combined with targetDir; no dialog is
                // shown.
                Export(targetDocument, Path.Combine(targetDir, targetDocument.FileName));

                return OperationStatus.Success;

            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }

        }

        public OperationStatus Export(byte[] content, string fileName)
        {
            try
            {
                var dialogResult = _dialogService.ExecuteSaveFileDialog(fileName);

                // Unlike the Guid overload, a cancelled dialog here still falls through to
                // Success.
                if (dialogResult.First == DialogResult.OK)
                {
                    // The raw bytes are wrapped in a temporary stream so that SaveXmlToStream can
                    // copy them into the created file. Both streams are disposed after the write.
                    using (var tempStream = StreamLocator.GetTempStream(content))
                    using (var outputStream = _fileService.CreateFile(dialogResult.Second))
                        tempStream.SaveXmlToStream(outputStream);
                }


                return OperationStatus.Success;

            }

            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }
        }

        #endregion

        #region Private

        private void Export(IDocument document, String targetFileName)
        {
            using (var outputStream = _fileService.CreateFile(targetFileName))
                document.Content.SaveXmlToStream(outputStream);

            // Keeps the document referenced until the write and the disposal of the output stream
            // have finished.
            GC.KeepAlive(document);
        }

        private IDocument GetDocument(Guid documentIdentifier)
        {
            // First throws when no document matches. The public callers catch this and turn it
            // into an error status. IncludeContent asks for Content with the query, because
            // callers read it after this scope is disposed.
            using (_uowService.GetReadonlyScope())
                return
                    _dalFacade.Repositories.DocumentRepository.Query(new FsrarDocumentQueryParam {Identifier = documentIdentifier.ToString()},
                        _dalFacade.Includes.DocumentIncludes.IncludeContent).First();
        }

        #endregion


    }
}
