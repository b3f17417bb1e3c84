/*
 * Exports stored documents to files on disk. A document is looked up by identifier inside a
 * read-only unit-of-work scope. The lookup searches documents first, then exchanges, whose first
 * transaction's main document is reloaded with its content. The content is then written through
 * the file service, either to a path the user picks in a save dialog or into a given folder. The
 * public methods catch every exception, log it and return an error status, so a failed lookup
 * reaches the caller as OperationStatus.Error rather than as an exception.
 */
using System;
using System.IO;
using System.Linq;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    public sealed class PribevioDocumentExporter : IPribevioDocumentExporter
    {
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IFileService _fileService;
        private readonly IDialogService _dialogService;
        private readonly ILoggerFacade _logger;

        public PribevioDocumentExporter(IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IFileService fileService,
            IDialogService dialogService, ILoggerFacade logger)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _fileService = fileService;
            _dialogService = dialogService;
            _logger = logger;
        }

        /// <summary>
        /// Выполняет проверку существования документов с указанным идентификатором среди документов и обменов
        /// </summary>
        /// <param name="documentIdentifier">Идентификатор документа</param>
        /// <returns>true, если существует документ или обмен с указанным идентификатором</returns>
        public bool CanExport(Guid documentIdentifier)
        {
            // The read-only scope covers both queries, and || runs the exchange query only when no
            // document has this identifier.
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.DocumentRepository.QueryExists(new PribevioDocumentQueryParam
                {
                    Identifier = documentIdentifier.ToString()
                }) || _dalFacade.Repositories.ExchangeRepository.QueryExists(new PribevioExchangeQueryParam
                {
                    Identifier = documentIdentifier.ToString()
                });
            }
        }
           
        public OperationStatus Export(Guid documentIdentifier)
        {
            try
            {
                var document = GetDocument(documentIdentifier);

                // The dialog is seeded with the stored file name; result.First carries the dialog
                // outcome and result.Second the chosen path.
                var result = _dialogService.ExecuteSaveFileDialog(document.FileName);

                if (result.First == System.Windows.Forms.DialogResult.OK)
                {
                    Export(document, result.Second);
                    return OperationStatus.Success;
                }

                // When the dialog is not confirmed the result is null, not a status, so callers
                // must treat null as "nothing exported".
                return null;
            }
            catch (Exception e)
            {
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", e.Message));
            }
        }

        public OperationStatus Export(Guid documentIdentifier, string targetDir)
        {
            try
            {
                var document = GetDocument(documentIdentifier);

                // No dialog here: the file is written as targetDir combined with the document's
                // stored file name.
                Export(document, Path.Combine(targetDir, document.FileName));

                return OperationStatus.Success;
            }
            catch (Exception e)
            {
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", e.Message));
            }
        }

        public OperationStatus Export(byte[] content, string fileName)
        {
            try
            {
                // Unlike the Guid overload, this method returns Success also when the dialog is
                // cancelled and nothing is written.
                var result = _dialogService.ExecuteSaveFileDialog(fileName);

                if (result.First == System.Windows.Forms.DialogResult.OK)
                {
                    // The bytes are wrapped in a temporary stream so they go through the same
                    // SaveXmlToStream path as stored document content.
                    using (var contentStream = StreamLocator.GetTempStream(content))
                    {
                        using (var dstStream = _fileService.CreateFile(result.Second))
                        {
                            contentStream.SaveXmlToStream(dstStream);
                        }
                    }
                }

                return OperationStatus.Success;
            }
            catch (Exception e)
            {
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", e.Message));
            }
        }

		private void Export(DAL.Entities.IDocument document, string targetFileName)
		{
			using (var dstStream = _fileService.CreateFile(targetFileName))
			{
			    document.Content.SaveXmlToStream(dstStream);
			}

			GC.KeepAlive(document); // чтобы сразу не было уничтожено по сборщику мусора
		}

		/// <summary>
		/// Both queries pass the LoadContent include, so the returned entity is the one whose
		/// Content Export reads after this scope has closed.
		/// </summary>
		private DAL.Entities.IDocument GetDocument(Guid documentIdentifier)
        {
            using (_uowService.GetReadonlyScope())
            {
                var document = _dalFacade.Repositories.DocumentRepository.Query(
                    new PribevioDocumentQueryParam
                    {
                        Identifier = documentIdentifier.ToString()
                    }, _dalFacade.Includes.DocumentIncludesSet.LoadContent
                ).FirstOrDefault();

                if (document == null)
                {
                    // First() throws when no exchange matches either; the public Export methods
                    // catch that and turn it into an error status.
                    var exchange =
                        _dalFacade.Repositories.ExchangeRepository.Query(
                            new PribevioExchangeQueryParam
                            {
                                Identifier = documentIdentifier.ToString()
                            }).First();

                    // An exchange resolves to the main document of its first transaction, reloaded
                    // with content; an exchange without transactions makes First() throw.
                    document =
                        _dalFacade.Repositories.DocumentRepository.Reload(
                            exchange.Transactions.First().MainDocument,
                            _dalFacade.Includes.DocumentIncludesSet.LoadContent);
                }

                return document;
            }
        }
    }
}
