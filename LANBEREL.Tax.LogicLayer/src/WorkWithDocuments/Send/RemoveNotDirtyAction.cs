using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Удалить из списка неготовых документов на отправку
    /// </summary>
    /// <remarks>Приводит передаваемую коллекцию к коллекции готовых к отправке документов</remarks>
    internal sealed class RemoveNotDirtyAction : ISendDocumentsAction
    {
        private readonly IDocInfrastructureStatusService _docStatusService;

        public RemoveNotDirtyAction(IDocInfrastructureStatusService docStatusService)
        {
            _docStatusService = docStatusService;
        }

        public OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend)
        {
            // Iterates a snapshot because documents are removed inside the loop.
            foreach (var docToSend in docsToSend.ToArray())
            {
                // Only drafts and documents ready to send stay; each removal is reported as an error.
                var status = _docStatusService.GetStatementStatusOf(docToSend.Document);
                if (status != StatementStatus.Dirty && status != StatementStatus.ReadyToSend)
                {
                    docsToSend.Remove(docToSend);
                    progress.ReportError($"Не удалось отправить документ {docToSend.Document.Name}");
                }
            }
            return OperationStatus.Success;
        }
    }
}
