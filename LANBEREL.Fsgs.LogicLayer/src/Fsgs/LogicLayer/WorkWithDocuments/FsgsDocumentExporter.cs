namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using Microsoft.Practices.Prism.Logging;
  using TORDALOR.Utility.Misc;
  using LANBEREL.Fsgs.DAL;
  using LANBEREL.Fsgs.DAL.Entities;
  using LANBEREL.Fsgs.DAL.Facade;
  using LANBEREL.Fsgs.LogicLayer.Services;
  using LANBEREL.Infrastructure.Interface.DocumentExport;
  using LANBEREL.Repository;
  using LANBEREL.Utility.Extensions;
  using LANBEREL.Utility.Extensions.Exceptions;
  using LANBEREL.Utility.IO;
  using LANBEREL.Utility.Services;
  using LANBEREL.Utility.Streams;

  /// <summary>
  ///     Экспортирует документы в файловую систему
  ///     основываясь на идентификатор документа
  /// </summary>
  public sealed class FsgsDocumentExporter : IFsgsDocumentExporter
  {
    #region Поля

    private readonly IFsgsUoWService _uowService;

    private readonly IFsgsDalFacade _dalFacade;

    private readonly IFileService _fileService;

    private readonly IDialogService _dialogService;

    private readonly ILoggerFacade _logger;

    #endregion

    #region Конструкторы

    /// <summary>
    ///     Создает <see cref="FsgsDocumentExporter" />
    /// </summary>
    /// <param name="uowService"> Сервис для работы с <see cref="LANBEREL.UnitOfWork.UnitOfWork" /> </param>
    /// <param name="dalFacade"> Фасад <see cref="FsgsDalFacade" /> </param>
    /// <param name="fileService"> Сервис файловой системы </param>
    /// <param name="dialogService"> Сервис интерфейса пользователя </param>
    /// <param name="logger"> Основной обработчик ошибок </param>
    public FsgsDocumentExporter(
      IFsgsUoWService uowService,
      IFsgsDalFacade dalFacade,
      IFileService fileService,
      IDialogService dialogService,
      ILoggerFacade logger)
    {
      _uowService = uowService;
      _dalFacade = dalFacade;
      _fileService = fileService;
      _dialogService = dialogService;
      _logger = logger;
    }

    #endregion

    #region Методы

    /// <summary>
    ///     Проверяет возможность экспорта документа
    /// </summary>
    /// <param name="documentIdentifier"> Идентификатор документа, если <see cref="Guid.Empty" /> то возвращает false </param>
    /// <returns>
    ///     True - документ или обмена с таким индентификатором есть,
    ///     False - документ или обмена с таким индентификатором нет.
    /// </returns>
    public bool CanExport(Guid documentIdentifier)
    {
      // This runs two existence queries, documents first and then exchanges. The exchange query
      // runs only when no document matches.
      using (this._uowService.GetReadonlyScope())
      {
        return this._dalFacade.Repositories.DocumentRepository.QueryExists(
          new FsgsDocumentQueryParam
          {
            Identifier = documentIdentifier.ToString()
          }) ||
          this._dalFacade.Repositories.ExchangeRepository.QueryExists(
            new FsgsExchangeQueryParam
            {
              Identifier = documentIdentifier.ToString()
            });
      }
    }

    /// <summary>
    ///     Экспортирует документ по заданному <paramref name="documentIdentifier" />
    /// </summary>
    /// <param name="documentIdentifier"> Идентификатор документа </param>
    public OperationStatus Export(Guid documentIdentifier)
		{
			try
			{
				IDocument document = this.GetDocument(documentIdentifier);

				// The dialog is preset with the stored file name of the document.
				var saveFileResult = this._dialogService.ExecuteSaveFileDialog(document.FileName);

				if (saveFileResult.First == DialogResult.OK)
				{
					this.Export(document, saveFileResult.Second);

          return OperationStatus.Success;
				}

        // A null result means the user cancelled, which is different from Success and from Error.
        return null;
			}
			catch (Exception ex)
			{
				this._logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);

        // The full message is logged. Only the top-level message is returned to the caller.
        return OperationStatus.Error(String.Format("Ошибка экспорта: {0}", ex.Message));
			}
    }

    /// <summary>
    /// Экспортирует документ по его id без запроса имени файла у пользователя.
    /// </summary>
    /// <param name="documentIdentifier">id документа.</param>
    /// <param name="targetDir">Директория для экспорта</param>
    public OperationStatus Export(Guid documentIdentifier, string targetDir)
    {
      try
      {
        var document = GetDocument(documentIdentifier);

        // No dialog is shown here. An existing file of the same name in targetDir is handed to
        // CreateFile as is.
        Export(document, Path.Combine(targetDir, document.FileName));

        return OperationStatus.Success;
      }
      catch (Exception exc)
      {
        _logger.Log(exc.FullMessage(), Category.Exception, Priority.Low);

        return OperationStatus.Error(String.Format("Ошибка экспорта: {0}", exc.Message));
      }
    }

    /// <summary>
    ///     Экспортирует содержимое документа без привязки в базе данных
    /// </summary>
    /// <param name="content"> Содержимое документа </param>
    /// <param name="fileName"> Имя файла </param>
    /// <returns></returns>
    public OperationStatus Export(byte[] content, string fileName)
    {
      try
      {
        var saveFileResult = this._dialogService.ExecuteSaveFileDialog(fileName);

        if (saveFileResult.First == DialogResult.OK)
        {
          // The raw bytes are passed through a temporary stream so they can be written as XML, the
          // same way as content stored in the database.
          using (Stream sourceFileXml = StreamLocator.GetTempStream(content))
          using (Stream targetFileXml = this._fileService.CreateFile(saveFileResult.Second))
          {
            sourceFileXml.SaveXmlToStream(targetFileXml);
          }

          return OperationStatus.Success;
        }

        // Cancelling the dialog returns null and writes nothing.
        return null;
      }
      catch (Exception ex)
      {
        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);

        return OperationStatus.Error(String.Format("Ошибка экспорта: {0}", ex.Message));
      }
    }

    private void Export(IDocument document, string targetFileName)
    {
      using (Stream targetFileXml = this._fileService.CreateFile(targetFileName))
      {
        document.Content.SaveXmlToStream(targetFileXml);
      }

      // Keeps the document reachable until its content has been written.
      GC.KeepAlive(document);
    }

    private IDocument GetDocument(Guid documentIdentifier)
    {
      using (var scope = this._uowService.GetReadonlyScope())
      {
        IDocument document =
          this._dalFacade.Repositories.DocumentRepository.Query(
            new FsgsDocumentQueryParam { Identifier = documentIdentifier.ToString() },
            this._dalFacade.Includes.DocumentIncludesSet.LoadContent)
            .FirstOrDefault();

        // When the identifier is not a document, it is treated as an exchange identifier. First()
        // throws if no exchange matches or if the exchange has no transactions, and the public
        // Export overloads turn that into an Error result.
        if (document == null)
        {
          IDocumentExchange exchange =
            this._dalFacade.Repositories.ExchangeRepository.Query(new FsgsExchangeQueryParam
            {
              Identifier = documentIdentifier.ToString()
            }).First();

          // The main document of the first transaction is reloaded with LoadContent so that
          // Content is available when the file is written.
          document =
            this._dalFacade.Repositories.DocumentRepository.Reload(
              exchange.Transactions.First().MainDocument,
              this._dalFacade.Includes.DocumentIncludesSet.LoadContent);
        }
        
        return document;
      }
        
    }

    #endregion
	}
}
