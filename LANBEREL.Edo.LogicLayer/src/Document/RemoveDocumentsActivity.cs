/*
 * Deletes one document and, if the document refers to a related message, deletes that message as
 * well. Both deletions run inside a single unit-of-work scope with the Required transaction option
 * and are committed together. After the commit, the Dirty counter for the connection's company is
 * decremented. Any exception is reported to progress and goes no further; the activity is not
 * marked halted.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Edo;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Document
{
    internal sealed class RemoveDocumentsActivity : LANBEREL.Repository.Activities.Activity
    {
        private readonly IEdoUoWService _uowService;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IDocument _docToRemove;
        private readonly IEdoReportingStatisticRepository _reportingStatistic;
        private readonly IConnection _connection;

        public RemoveDocumentsActivity(IDocument docToRemove,
            IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoReportingStatisticRepository reportingStatistic, IConnection connection)
        {
            _docToRemove = docToRemove;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _connection = connection;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                // SetParams fills the document name into the resource text for the progress
                // message.
                progress.ReportProgress(Text.RemoveDocument.SetParams(_docToRemove.Name));

                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    RemoveDocument(_docToRemove);
                    scope.Commit();
                }

                // This runs only after the commit succeeded. If deletion or commit throws, the
                // counter is left unchanged.
                _reportingStatistic.DecrementCounter(_connection.Company, CounterType.Dirty);

                progress.ReportProgress(Text.DocumentRemoved.SetParams(_docToRemove.Name));
            }
            catch (Exception e)
            {
                progress.ReportError(e);
            }
        }

        private void RemoveDocument(IDocument doc)
        {
            _dalFacade.Repositories.DocumentRepository.Delete(doc);

            // The message is looked up by the string form of the identifier. If no such message
            // exists, FirstOrDefault yields null and only the document is deleted.
            if (doc.RelatedMessageIdentifier != null)
            {
                var message =
                    _dalFacade.Repositories.MessageRepository.Query(
                        new EdoMessageQueryParam { Identifier = doc.RelatedMessageIdentifier.ToString() }).FirstOrDefault();
                if (message != null)
                {
                    _dalFacade.Repositories.MessageRepository.Delete(message);
                }
            }

        }
    }
}
