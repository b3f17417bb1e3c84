/*
 * Runs business validation on each document to be sent. When errors are found, it shows them and
 * asks whether to send anyway, and a no removes the document and reports an error.
 */
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.DocumentValidation;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Удалить документы, не прошедшие проверку из списка
    /// </summary>
    internal sealed class RemoveNotValidAction : ISendDocumentsAction
    {
        private readonly IDocumentBusinessValidationService _docValidationService;
        private readonly Func<string, bool> _showConfirmFunc;
        private readonly IConnection _connection;

        public RemoveNotValidAction(IDocumentBusinessValidationService docValidationService, Func<string, bool> showConfirmFunc, IConnection connection)
        {
            _docValidationService = docValidationService;
            _showConfirmFunc = showConfirmFunc;
            _connection = connection;
        }

        public OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend)
        {
            foreach (var documentWithSign in docsToSend.ToArray())
            {
                // Validation runs for every document, with progress and the connection passed
                // through, even when no confirm callback is set.
                DocumentValidateResult validityResult = _docValidationService.Validate(progress, documentWithSign, _connection);

                // If validation fails but there is no confirm callback, the document stays in the
                // list and goes on to be sent.
                if (!validityResult.IsCorrect && _showConfirmFunc.IsNotNull())
                {
                    // The validation errors go one per line, set off by newlines, after the
                    // document name.
                    string confirmString = "В документе {0} найдены ошибки:{2}{1}{2}Все равно отправить этот документ?".SetParams(documentWithSign.Document.Name,
                        string.Join(Environment.NewLine, validityResult.Errors.ToArray()), Environment.NewLine);

                    if (!_showConfirmFunc(confirmString))
                    {
                        docsToSend.Remove(documentWithSign);
                        progress.ReportError($"Отправка документа {documentWithSign.Document.Name} отменена");
                    }
                }
            }

            // Success no matter how many documents were dropped.
            return OperationStatus.Success;
        }
    }
}
