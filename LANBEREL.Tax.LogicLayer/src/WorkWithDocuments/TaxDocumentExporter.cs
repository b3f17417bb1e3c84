/*
 * Writes tax documents from the repository to files on disk. A document is loaded by Guid inside a
 * read-only unit-of-work scope, together with its content, tax data, related documents and
 * attachment contents. Related documents count as included when the detected form lists their KND
 * and, optionally, their version. When there are included documents, each of them and then the
 * main document go into one chosen folder; otherwise only the main document is saved through a
 * save-file dialog. Attachments always go next to the main file. Exceptions are logged and
 * returned as an error status instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.DAL.Builders;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public sealed class TaxDocumentExporter : ITaxDocumentExporter, IDocumentExporter
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IFileService _fileService;
        private readonly IDialogService _dialogService;
        private readonly ILoggerFacade _logger;
        private readonly IDocumentInfoFactory _infoFactory;

        public TaxDocumentExporter(ITaxUoWService uowService, ITaxDalFacade dalFacade, IFileService fileService,
                                   IDialogService dialogService, ILoggerFacade logger, IDocumentInfoFactory infoFactory)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _fileService = fileService;
            _dialogService = dialogService;
            _logger = logger;
            _infoFactory = infoFactory;
        }

        #region Implementation of ITaxDocumentExporter

        /// <summary>
        /// Runs an existence query on the identifier string inside a read-only scope, without
        /// loading any content.
        /// </summary>
        public bool CanExport(Guid documentIdentifier)
        {
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.DocumentRepository.QueryExists(new TaxDocumentQueryParam
                                                                                  {
                                                                                      Identifiers = new[] { documentIdentifier.ToString() }
                                                                                  });
            }
        }

        /// <summary>
        /// Returns Success after writing, an error status on any exception, and null when the user
        /// cancels either dialog. The folder dialog is shown only when included documents exist;
        /// otherwise the save dialog is pre-filled with the document's OriginalName.
        /// </summary>
        public OperationStatus Export(Guid documentIdentifier)
        {
            try
            {
                IDocument doc = GetDocument(documentIdentifier);
                IEnumerable<IDocument> includsDocuments = GetIncludeDocs(doc);

                if (includsDocuments.Any())
                {
                    var dlgShowFoldRes = _dialogService.ExecuteSelectFolderDialog();
                    if (dlgShowFoldRes.First == DialogResult.OK)
                    {
                        ExportAll(doc, includsDocuments, dlgShowFoldRes.Second);
                        return OperationStatus.Success;
                    }
                }
                else
                {
                    var dlgShowRes = _dialogService.ExecuteSaveFileDialog(doc.OriginalName);

                    if (dlgShowRes.First == DialogResult.OK)
                    {
                        ExportDocWithAttachments(doc, dlgShowRes.Second);
                        return OperationStatus.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }
            return null; //Операция не была выполнена 
        }

        /// <summary>
        /// Shows no dialogs and always goes through ExportAll, so with no included documents it
        /// writes just the main document and its attachments into targetDir.
        /// </summary>
        public OperationStatus Export(Guid documentIdentifier, string targetDir)
        {
            try
            {
                IDocument doc = GetDocument(documentIdentifier);
                IEnumerable<IDocument> includsDocs = GetIncludeDocs(doc);
                ExportAll(doc, includsDocs, targetDir);
                return OperationStatus.Success;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Saves raw bytes chosen by the caller. Unlike the interactive Guid overload, a cancelled
        /// dialog still returns Success.
        /// </summary>
        public OperationStatus Export(byte[] content, string fileName)
        {
            try
            {
                var dlgShowRes = _dialogService.ExecuteSaveFileDialog(fileName);
                if (dlgShowRes.First == DialogResult.OK)
                {
                    using (Stream contentStream = StreamLocator.GetTempStream(content))
                    {
                        using (Stream file = _fileService.CreateFile(dlgShowRes.Second))
                        {
                            contentStream.SaveXmlToStream(file);
                        }
                    }
                }

                return OperationStatus.Success;
            }
            catch(Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }
        }

        #endregion

        

        /// <summary>
        /// Included documents are written first and the main document last, each under its
        /// OriginalName inside targetDir. The read-only scope stays open for all writes.
        /// </summary>
        private void ExportAll(IDocument doc, IEnumerable<IDocument> includsDocuments, string targetDir)
        {
            using (_uowService.GetReadonlyScope())
            {
                foreach (var document in includsDocuments)
                {
                    Export(document, Path.Combine(targetDir, document.OriginalName));
                }

                ExportDocWithAttachments(doc, Path.Combine(targetDir, doc.OriginalName));
            }
        }

        private void ExportDocWithAttachments(IDocument doc, string targetFile)
        {
            Export(doc, targetFile);

            // Attachment files are placed in the directory of targetFile under their OriginalName,
            // not in a subfolder.
            foreach (var attach in doc.Attachments)
                //Все вложения сохраняем рядом с директорией размещения исходного файла
                Export(attach, Path.Combine(Path.GetDirectoryName(targetFile), attach.OriginalName));
        }



        /// <summary>
        /// When DetectForm gives no form, an empty list sends Export down the single-file path. A
        /// related document matches an include entry when the KND values are equal and the entry
        /// either has no version or its version equals the document's. For example, an entry with
        /// Version null matches every version of that KND. ToList fixes the result, so the Any
        /// check and the later loop see the same documents.
        /// </summary>
        private IEnumerable<IDocument> GetIncludeDocs(IDocument doc)
        {
            var formInfo = _infoFactory.DetectForm(doc);
            if (formInfo == null)
            {
                return new List<IDocument>();
            }

            return doc.RelatedDocuments.Where(d => formInfo.Includs.Any(f => f.KND == d.Knd && (!f.Version.HasValue || f.Version.Value == d.Version))).ToList();
        }

        /// <summary>
        /// Shared by documents and attachments through IContentEntity; the destination stream is
        /// disposed before returning.
        /// </summary>
        private void Export(IContentEntity document, string targetFileName)
        {
            using (Stream dest = _fileService.CreateFile(targetFileName))
            {
                document.Content.SaveXmlToStream(dest);
            }
            // Keeps the entity reachable until its content has been written and the file stream
            // closed.
            GC.KeepAlive(document);
        }

        /// <summary>
        /// First throws when no document has the identifier; every public caller catches that and
        /// reports it as an export error. The includes load exactly what later steps read: content,
        /// related documents for GetIncludeDocs, and attachment content for
        /// ExportDocWithAttachments.
        /// </summary>
        private IDocument GetDocument(Guid documentIdentifier)
        {
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.DocumentRepository.Query(new TaxDocumentQueryParam{Identifiers = new[] { documentIdentifier.ToString() } },
                                                               _dalFacade.Includes.DocumentIncludes.IncludeContent
                                                                         .With(_dalFacade.Includes.DocumentIncludes.IncludeTax)
                                                                         .With(_dalFacade.Includes.DocumentIncludes.LoadRelatedDocuments)
                                                                         .With(_dalFacade.Includes.DocumentIncludes.LoadAttachmentsContent)).First();
            }
        }
    }

}
