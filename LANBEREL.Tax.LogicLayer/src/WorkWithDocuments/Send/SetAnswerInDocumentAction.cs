/*
 * Marks as answered the top documents of the stored documents that the outgoing documents point to
 * through InitialDocumentIdentifier, and saves each one.
 */
using System.Linq;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    public class SetAnswerInDocumentAction : ISendDocumentsAction
    {
        private readonly ITaxDalFacade _dalFacade;
        public SetAnswerInDocumentAction(ITaxDalFacade dalFacade)
        {
            _dalFacade = dalFacade;
        }

        public OperationStatus Execute(IProgressReport progress, System.Collections.Generic.ICollection<IDocumentWithSign> docsToSend)
        {
            // Identifiers is a deferred query over docsToSend that is evaluated when the
            // repository reads it. Documents without an initial identifier add nothing to it.
            var docsWithAnswer = _dalFacade.Repositories.DocumentRepository.Query(
                new TaxDocumentQueryParam()
                {
                    Identifiers = docsToSend.Where(e => e.Document.InitialDocumentIdentifier != null).Select(e => e.Document.InitialDocumentIdentifier.ToString()),
                    IsTopDocument = false
                });

            // The TopDocument of each match is flagged and saved on its own.
            foreach (var doc in docsWithAnswer.Select(d => d.TopDocument))
            {
                doc.IsAnswered = true;
                _dalFacade.Repositories.DocumentRepository.Save(doc);
            }

            return OperationStatus.Success;
        }
    }
}
