/*
 * Removes from the send list every document whose KND matches one of the fixed codes below,
 * reports an error for each removal, and always returns Success.
 */
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.LogicLayer.Entities;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Срезка документов, которые не передаются в ЛК
    /// </summary>
    internal sealed class RemoveFormsAreNotSentAction : ISendDocumentsAction
    {
        private static readonly string[] FormsAreNotSent =
            { "1113022", "1113023", "1113024",
              "1113025", "1113026", "1113028",
              "1113029" };

        public OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend)
        {
            foreach (var docToSend in docsToSend.ToArray())
            {
                // Exact, case-sensitive string match; the error text does not name the removed
                // document.
                if (FormsAreNotSent.Contains(docToSend.Document.Knd))
                {
                    docsToSend.Remove(docToSend);
                    progress.ReportError($"Не передаётся по телекоммуникационным каналам связи");
                }
            }
            return OperationStatus.Success;
        }
    }
}
