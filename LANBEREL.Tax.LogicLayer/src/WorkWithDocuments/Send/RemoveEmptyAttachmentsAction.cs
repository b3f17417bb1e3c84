/*
 * Asks the user, one document at a time, whether to send a document anyway when some of its
 * attachments have zero-length content, and removes the document from the shared send list with an
 * error when the answer is no.
 */
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Удалить пустые вложения документов на отправку
    /// </summary>
    /// <remarks>Может спросить у пользователя, что делать, если у вложений отсутствует содержимое</remarks>
    internal sealed class RemoveEmptyAttachmentsAction : ISendDocumentsAction
    {
        private readonly Func<string, bool> _showConfirmFunc;

        public RemoveEmptyAttachmentsAction(Func<string, bool> showConfirmFunc)
        {
            _showConfirmFunc = showConfirmFunc;
        }

        public OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend)
        {
            // A snapshot lets the loop remove items from docsToSend.
            foreach (var documentWithSign in docsToSend.ToArray())
            {
                // Without a confirm callback no check is made, and documents with empty
                // attachments stay in the list.
                if (_showConfirmFunc.IsNotNull())
                {
                    if (documentWithSign.Document.Attachments.Any(t => t.Content.Length == 0))
                    {
                        // Arguments come in placeholder order: the document name, the names of the
                        // empty attachments joined by newlines, then the newline itself, so the
                        // list sits on its own lines.
                        string confirmString = "В документе {0} у вложений:{2}{1}{2} отсутствует содержимое. Все равно отправить этот документ?".SetParams(documentWithSign.Document.Name,
                            string.Join(Environment.NewLine, documentWithSign.Document.Attachments.Where(t => t.Content.Length == 0).Select(s => s.OriginalName).ToArray()), Environment.NewLine);

                        if (!_showConfirmFunc(confirmString))
                        {
                            docsToSend.Remove(documentWithSign);
                            progress.ReportError($"Отправка документа {documentWithSign.Document.Name} отменена");
                        }
                    }
                }
            }

            return OperationStatus.Success;
        }
    }
}
