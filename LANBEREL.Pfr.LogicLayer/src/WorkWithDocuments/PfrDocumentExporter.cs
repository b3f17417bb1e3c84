/*
 * Saves exchange documents, or given content, to disk for the user. The overloads without a target
 * path show a folder or save-file dialog, return null when the user cancels, and otherwise write
 * through SaveStreamToFile. The folder export creates a new subfolder and writes every document of
 * the exchange's first transaction into it. Each export catches exceptions, logs the full message
 * and returns an error status that carries the message. XML content is written again with
 * indentation in its detected encoding, and anything else is copied byte for byte.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Streams;
using LANBEREL.Infrastructure.Interface.DocumentExport;


namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    public sealed class PfrDocumentExporter : IPfrDocumentExporter, IDocumentExporter
    {
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IFileService _fileService;
        private readonly LANBEREL.Utility.Services.IDialogService _dialogService;
        private readonly ILoggerFacade _logger;

        public PfrDocumentExporter(
            IPfrUoWService uowService,
            IPfrDalFacade dalFacade,
            IFileService fileService,
            LANBEREL.Utility.Services.IDialogService dialogService,
            ILoggerFacade logger
            )
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _fileService = fileService;
            _dialogService = dialogService;
            _logger = logger;
        }

        /// <summary>
        /// Возможность экспорта документа из обмена
        /// </summary>
        /// <param name="documentIdentifier">Идентификатор обмена</param>
        /// <returns>true - если экспорт разрешен</returns>
        public bool CanExport(Guid documentIdentifier)
        {
            // Only checks that an exchange with this identifier exists, and does so inside a
            // read-only unit-of-work scope.
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.ExchangeRepository.QueryExists(new PfrExchangeQueryParam()
                {
                    Identifier = documentIdentifier.ToString()
                });
            }
        }

        /// <summary>
        /// Экспорт документов и его приложений в выбранную папку
        /// </summary>
        /// <param name="exchangeIdentifier">ИД обмена</param>
        /// <returns>результат операции экспорта (успешно или с ошибкой)</returns>
        public OperationStatus Export(Guid exchangeIdentifier)
        {
            try
            {
                var targetDir = _dialogService.ExecuteSelectFolderDialog();
                if (targetDir.First == System.Windows.Forms.DialogResult.OK)
                {
                    return Export(exchangeIdentifier, targetDir.Second);
                }

                // Null, not an error status, means the user cancelled, so callers have to tell it
                // apart from Success and Error.
                return null;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Экспорт документов и его приложений в указанную папку
        /// </summary>
        /// <param name="exchangeIdentifier">ИД обмена</param>
        /// <param name="targetDir">папка назначения</param>
        /// <returns>результат операции экспорта (успешно или с ошибкой)</returns>
        public OperationStatus Export(Guid exchangeIdentifier, string targetDir)
        {
            var resultDir = string.Empty;
            try
            {
                IDocumentExchange exchange;
                using (_uowService.GetReadonlyScope())
                {
                    var exchangeQuery = new PfrExchangeQueryParam() { Identifier = exchangeIdentifier.ToString() };
                    // First throws when no exchange matches. The catch turns that into an error
                    // status, and because resultDir is still empty, nothing is deleted.
                    exchange = _dalFacade.Repositories.ExchangeRepository.Query(exchangeQuery).First();
                }


                // The folder name is the friendly type name, then the short date, then the long
                // time with colons changed to underscores; for example, a time of 14:05:09 appears
                // as 14_05_09. The name is assigned before the folder is created so that the catch
                // can remove a partial export.
                resultDir = Path.Combine(targetDir, exchange.Type.FriendlyName() 
                    + "_" + DateTime.Now.ToShortDateString() 
                    + "_" + DateTime.Now.ToLongTimeString().Replace(':', '_')
                    );
                _fileService.CreateDir(resultDir);

                // Only the first transaction's documents are written. Each one is reloaded in its
                // own read-only scope and its content is saved while that scope is open, and
                // GC.KeepAlive keeps the reloaded entity reachable until the save has finished.
                foreach (var doc in exchange.Transactions.First().Documents)
                {
                    using (_uowService.GetReadonlyScope())
                    {
                        var reloadedDoc = _dalFacade.Repositories.DocumentRepository.Reload(doc);
                        SaveStreamToFile(reloadedDoc.Content, Path.Combine(resultDir, reloadedDoc.FileName));
                        GC.KeepAlive(reloadedDoc);
                    }
                }

                return OperationStatus.Success;
            }

            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);

                // если что-то пошло не так, удаляем папку с создоваемым отчетом
                if (!string.IsNullOrEmpty(resultDir) && _fileService.ExistDir(resultDir))
                {
                    _fileService.DeleteDir(resultDir);
                }

                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }
        }

        public OperationStatus Export(byte[] content, string fileName)
        {
            try
            {
                // fileName is offered as the suggested name, and the dialog's Second value holds
                // the path the user chose.
                var targetFile = _dialogService.ExecuteSaveFileDialog(fileName);
                if (targetFile.First == System.Windows.Forms.DialogResult.OK)
                {
                    using (var stream = StreamLocator.GetTempStream(content))
                    {
                        SaveStreamToFile(stream, targetFile.Second);
                    }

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

        private void SaveStreamToFile(Stream contentStream, string targetFileName)
        {
            using (var stream = _fileService.CreateFile(targetFileName))
            {
                // In the XML branch the document is loaded and written again with indentation, so
                // the saved file is reformatted rather than being a byte copy of the input.
                if (contentStream.IsXml())
                {
                    XDocument xDocument = null;
                    using (XmlReader xmlReader = XmlReader.Create(contentStream))
                    {
                        xDocument = XDocument.Load(xmlReader);
                    }
                    var writerSettings = new XmlWriterSettings();
                    // XmlReader.Create does not close its input by default, so contentStream is
                    // still open here. The stream is rewound before GetEncoding reads it and
                    // rewound again afterwards.
                    contentStream.Position = 0;
                    var encoding = contentStream.GetEncoding();
                    contentStream.Position = 0;
                    // This compares against the Encoding.UTF8 instance. When that instance is
                    // returned, a UTF8Encoding without a byte order mark is used instead; any
                    // other encoding is passed to the writer as it is.
                    if (encoding != Encoding.UTF8)
                    {
                        writerSettings.Encoding = encoding;
                    }
                    else
                    {
                        writerSettings.Encoding = new UTF8Encoding(false);
                    }
                    writerSettings.Indent = true;
                    using (var xmlWriter = XmlWriter.Create(stream, writerSettings))
                    {
                        xDocument.Save(xmlWriter);
                    }
                }
                else
                {
                    // Non-XML content is copied unchanged into the new file.
                    contentStream.StreamCopyTo(stream, 4132, null, null);
                }
            }
        }
    }
}
