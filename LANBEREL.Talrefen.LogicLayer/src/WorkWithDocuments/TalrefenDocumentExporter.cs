/*
 * Writes stored documents, or raw bytes, to files through the file service. The Guid overloads
 * load the document and its content in a read-only scope. The path comes either from a save dialog
 * or from a target folder plus the document's own file name. Each public Export catches every
 * exception, logs it, and returns an error status instead of throwing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Repository;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using IDocumentExporter = LANBEREL.Infrastructure.Interface.DocumentExport.IDocumentExporter;

namespace LANBEREL.Talrefen.LogicLayer.WorkWithDocuments
{
  public sealed class TalrefenDocumentExporter:ITalrefenDocumentExporter
  {
    private readonly ITalrefenUoWService _uowService;
    private readonly ITalrefenDalFacade _dalFacade;
    private readonly IFileService _fileService;
    private readonly IDialogService _dialogService;
    private readonly ILoggerFacade _logger;

    public TalrefenDocumentExporter(ITalrefenUoWService uowService, ITalrefenDalFacade dalFacade, IFileService fileService, IDialogService dialogService, ILoggerFacade logger)
    {
      _uowService = uowService;
      _dalFacade = dalFacade;
      _fileService = fileService;
      _dialogService = dialogService;
      _logger = logger;
    }

    #region Implementation of ITalrefenDocumentExporter

    /// <summary>
    /// Only checks that a document with this identifier exists; the content is not loaded.
    /// </summary>
    public bool CanExport(System.Guid documentIdentifier)
    {
      using (_uowService.GetReadonlyScope())
      {
        return _dalFacade.Repositories.DocumentRepository.QueryExists(new TalrefenDocumentQueryParam()
                                                                      {
                                                                        Identifier =
                                                                          documentIdentifier.ToString()
                                                                      });
      }
    }

    public OperationStatus Export(System.Guid documentIdentifier)
    {

      try
      {
        IDocument document = GetDocument(documentIdentifier);
        // First holds the dialog result and Second the path the user chose.
        var dialogResult = _dialogService.ExecuteSaveFileDialog(document.FileName);
        if (dialogResult.First == DialogResult.OK)
        {
          this.Export(document, dialogResult.Second);

          return OperationStatus.Success;
        }
        else
        {
          // A cancelled dialog yields null, not Success or Error, so callers must handle all three
          // outcomes.
          return null;
        }
      }
      catch (System.Exception ex)
      {
        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
        return OperationStatus.Error("Ошибка экспорта: " + ex.Message);
      }
    }

    public OperationStatus Export(System.Guid documentIdentifier, string targetDir)
    {
      try
      {
        IDocument document = GetDocument(documentIdentifier);

        // Path.Combine returns document.FileName alone when that name is already a rooted path.
        Export(document, Path.Combine(targetDir, document.FileName));

        return OperationStatus.Success;
      }
      catch (System.Exception ex)
      {
        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
        return OperationStatus.Error("Ошибка экспорта: " + ex.Message);
      }
    }

    /// <summary>
    /// Writes the bytes the same way a stored document's content is written, using a temporary
    /// stream.
    /// </summary>
    public OperationStatus Export(byte[] content, string fileName)
    {
      try
      {
        var dialogResult = _dialogService.ExecuteSaveFileDialog(fileName);

        if (dialogResult.First == DialogResult.OK)
        {
          using (var contentStream = StreamLocator.GetTempStream(content))
          {
            using (var targetStream = _fileService.CreateFile(dialogResult.Second))
            {
              contentStream.SaveXmlToStream(targetStream);
            }
          }
        }       
        // Success is returned even when the dialog was cancelled and nothing was written, unlike
        // the Guid overload with the dialog.
        return OperationStatus.Success;
      }
      catch (System.Exception ex)
      {
        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
        return OperationStatus.Error("Ошибка экспорта: " + ex.Message);
      }
    }

    #endregion

    #region PrivateMethods

    /// <summary>
    /// Shared by both Guid overloads, with the target path already resolved.
    /// </summary>
    private void Export(IDocument document, string targetFileName)
    {
      using (Stream targetStream = _fileService.CreateFile(targetFileName))
      {
        document.Content.SaveXmlToStream(targetStream);
      }

      // Keeps the document object reachable until here, so it cannot be collected while its
      // Content is being written.
      System.GC.KeepAlive(document);
    }

    private IDocument GetDocument(System.Guid documentIdentifier)
    {
      using (_uowService.GetReadonlyScope())
      {
        // IncludeContent is requested because callers read document.Content after this scope has
        // been disposed. First() throws when no document matches, and the public Export methods
        // turn that into an Error status.
        return _dalFacade.Repositories.DocumentRepository.Query(new TalrefenDocumentQueryParam()
                                                                {
                                                                  Identifier = documentIdentifier.ToString()
                                                                }, _dalFacade.Includes.DocumentIncludes.IncludeContent)
                         .First();
      }

    }
    #endregion
  }
}
