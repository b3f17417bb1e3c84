/*
 * After documents are sent, saves them and records history and reporting counters. Execute first
 * removes from the caller's collection every document whose session was changed by another user,
 * reporting an error in the progress report for each one. For each remaining document it then
 * stamps a new session identifier and saves its message, the document and its signed sections. It
 * also writes a user history entry and updates the company's counters. It returns Success even
 * when every document was dropped.
 */
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Repository.Enums;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Действия после успешной отправки документов. Сохранение информации о документах. Учет статистики и т.п.
    /// </summary>
    internal sealed class UpdateStatisticAction : ISendDocumentsAction
    {
        private readonly ITaxDalFacade _dalFacade;
        private readonly IConnection _connection;
        private readonly IUserHistoryService _userHistoryService;
        private readonly ITaxReportingStatisticRepository _reportingStatisctic;

        public UpdateStatisticAction(ITaxDalFacade dalFacade,
            IConnection connection,
            IUserHistoryService userHistoryService,
            ITaxReportingStatisticRepository reportingStatisctic)
        {
            _dalFacade = dalFacade;
            _connection = connection;
            _userHistoryService = userHistoryService;
            _reportingStatisctic = reportingStatisctic;
        }

        /// <summary>
        /// Выполнение действия
        /// </summary>
        /// <param name="progress">Отчёт о прогрессе выполнения</param>
        /// <param name="docsToSend">Коллекция подписанных документов для отправки</param>
        /// <returns>Результат выполнения действия: успешно/неуспешно</returns>
        public OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend)
        {
            // Проверяем не изменен ли документ
            foreach (var docWithSign in docsToSend.ToArray())
            {
                // The loop runs over a copy made by ToArray, which lets Remove change docsToSend
                // without breaking iteration; the removal is visible to the caller.
                if (_dalFacade.Repositories.DocumentRepository.SessionIsChanged(docWithSign.Document))
                {
                    progress.ReportError(string.Format("Отправка документа {0} отменена. Документ был изменен другим пользователем.",
                        docWithSign.Document.Name));
                    docsToSend.Remove(docWithSign);
                }
            }

            foreach (var docWithSign in docsToSend)
            {
                // A fresh GUID is set before saving so the stored document carries the new session
                // identifier.
                docWithSign.Document.SessionIdentifier = System.Guid.NewGuid().ToString();
                // The related message is saved first, then the document, then each section
                // returned by SignDocumentsActivity.SectionsOf.
                _dalFacade.Repositories.MessageRepository.Save(docWithSign.Document.RelatedMessage);
                _dalFacade.Repositories.DocumentRepository.Save(docWithSign.Document);
                // The sections signed with the document keep their new signatures.
                foreach (var section in SignDocumentsActivity.SectionsOf(docWithSign.Document))
                    _dalFacade.Repositories.DocumentRepository.Save(section);

                // Because of the null-conditional access, a document without a related message
                // still gets a history entry, with an empty XMessageId.
                _userHistoryService.WriteHistory(UserActionType.SendDoc,
                    string.Format("Id={0},FileName={1},XMessageId={2}",
                        docWithSign.Document.Identifier,
                        docWithSign.Document.OriginalName,
                        docWithSign.Document.RelatedMessage?.XMessageID));

                // One count moves per document; for example, after sending 3 documents on one
                // route, NotPackedDocuments drops by 3 and PackedDocuments rises by 3 for that
                // company.
                _reportingStatisctic.SetReportSended(_connection.Company, docWithSign.Document.Knd);
                _reportingStatisctic.DecrementCounter(_connection.Company, docWithSign.Document.RelatedRoute, CounterType.NotPackedDocuments);
                _reportingStatisctic.IncrementCounter(_connection.Company, docWithSign.Document.RelatedRoute, CounterType.PackedDocuments);
            }
            return OperationStatus.Success;
        }
    }
}
