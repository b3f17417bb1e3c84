/*
 * Encrypts a list of documents one by one through the transport layer facade for a given
 * connection, reporting progress for each document. Attachment sizes and stream positions are
 * logged at debug level before and after each encryption. Any exception halts the activity and is
 * reported and logged, but is not rethrown to the caller.
 */
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions.Exceptions;
using System;
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class CryptDocumentsActivity : Activity
    {
        /// <summary>
        /// Список документов для шифрования
        /// </summary>
        private IList<IDocument> _toCryptList;

        /// <summary>
        /// Подключение.
        /// </summary>
        private IConnection _connection;

        /// <summary>
        /// Фасад репозиториев данных о подключениях.
        /// </summary>
        private ITransportLayerFacade _repositoryFacade;

        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;

        public CryptDocumentsActivity(IConnection connection, IList<IDocument> toCryptList, ITransportLayerFacade repositoryFacade, Microsoft.Practices.Prism.Logging.ILoggerFacade logger)
        {
            this._connection = connection;
            this._toCryptList = toCryptList;
            this._repositoryFacade = repositoryFacade;
            this._logger = logger;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                // The halt flag is checked before each document, so a halt stops the loop between
                // documents, not during one; CryptDone is still reported after such a break.
                for (int i = 0; i < _toCryptList.Count; i++)
                {
                    if (IsHalted)
                    {
                        break;
                    }

                    progress.ReportProgress(string.Format(Text.CryptingDocument, _toCryptList[i].Name));
                    foreach (var attach in _toCryptList[i].Attachments)
                    {
                        _logger.Log(string.Format("Вложение {0} перед формированием пакета, размер {1}, позиция {2}, идентификатор {3}", attach.OriginalName, attach.Content.Length, attach.Content.Position, attach.Identifier), Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.Low);
                    }
                    // Documents are processed in list order; if one fails, the ones after it are
                    // not attempted.
                    _repositoryFacade.CryptDocument(_connection, _toCryptList[i]);
                    foreach (var attach in _toCryptList[i].Attachments)
                    {
                        _logger.Log(string.Format("Вложение {0} после формирования пакета, размер {1}, позиция {2}, идентификатор {3}", attach.OriginalName, attach.Content.Length, attach.Content.Position, attach.Identifier), Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.Low);
                    }
                }

                progress.ReportProgress(Text.CryptDone);
            }
            catch (Exception ex)
            {
                // The activity is halted and the error goes to the progress report instead of
                // being thrown, so callers see the failure only through the report, the logger or
                // the halted state.
                this.Halt();
                progress.ReportError(ex);
                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
            }
        }
    }
}
