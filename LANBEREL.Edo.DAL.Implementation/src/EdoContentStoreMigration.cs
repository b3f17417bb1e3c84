using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов ЭДО (с подписями и вложениями) и сообщений (MIME и архивы)
    /// между базой данных и файлами: каждую запись читает через набор репозиториев текущего
    /// хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class EdoContentStoreMigration : IEdoContentStoreMigration
    {
        private readonly IEdoUoWService _uowService;
        private readonly IEdoDalFacade _dalFacade;

        public EdoContentStoreMigration(IEdoUoWService uowService, IEdoDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Читает в единице работы над другой базой группы контрагентов, соединения организаций,
        /// контрагентов (с маршрутами и лицензиями), сообщения, документы (с вложениями, подписями и
        /// содержимым) и документообороты, загружая все, что прочтет их сохранение; сохраняет их в
        /// текущую базу, фиксируя каждый вид до тех, что на него ссылаются (запись находит
        /// связанную запросом к базе), а сообщения — по уровням вложенности, родительское раньше.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("ЭДО");
            List<IContractorGroup> groups;
            List<IConnection> connections;
            List<IContractingParty> parties;
            List<IMessage> messages;
            List<IDocument> documents;
            List<IDocumentExchange> exchanges;
            var source = new LinqToSqlUnitOfWorkFactory<EdoDataContext>().SetDataContextProvider(() => new EdoDataContext(connectionString));
            using (BaseUnitOfWorkService.StartReadonlyScope(source))
            {
                var from = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                groups = from.ContractorsGroupRepository.Query(new ContractorGroupQueryParam()).ToList();
                connections = from.ConnectionRepository.Query(new EdoConnectionQueryParam()).ToList();
                parties = from.ContractingPartyRepository.Query(new EdoContractorQueryParam()).ToList();
                parties.ForEach(p => p.Licenses.ToList());
                messages = from.MessageRepository.Query(new EdoMessageQueryParam()).ToList();
                messages.ForEach(Load);
                // Вложения сохраняются со своим документом.
                documents = from.DocumentRepository.Query(new EdoDocumentQueryParam { OnlyAttachments = false }).ToList();
                documents.ForEach(Load);
                exchanges = from.DocumentExchangeRepository.Query(new EdoExchangeQueryParam()).ToList();
            }
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.Repositories;
                groups.ForEach(to.ContractorsGroupRepository.Save);
                scope.Commit();
                connections.ForEach(to.ConnectionRepository.Save);
                scope.Commit();
                parties.ForEach(to.ContractingPartyRepository.Save);
                scope.Commit();
                foreach (var level in messages.GroupBy(Depth).OrderBy(l => l.Key))
                {
                    level.ToList().ForEach(to.MessageRepository.Save);
                    scope.Commit();
                }
                documents.ForEach(to.DocumentRepository.Save);
                scope.Commit();
                // Документы транзакций уже в базе: их сохранение здесь лишь связывает их с транзакцией.
                exchanges.ForEach(to.DocumentExchangeRepository.Save);
                scope.Commit();
            }
            progress.ReportProgress(string.Format("Группы контрагентов: перенесено {0}", groups.Count));
            progress.ReportProgress(string.Format("Соединения: перенесено {0}", connections.Count));
            progress.ReportProgress(string.Format("Контрагенты: перенесено {0}", parties.Count));
            progress.ReportProgress(string.Format("Сообщения: перенесено {0}", messages.Count));
            progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
            progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
        }

        private static int Depth(IMessage message)
        {
            return message.TopMessage == null ? 0 : 1 + Depth(message.TopMessage);
        }

        private static void Load(IMessage message)
        {
            message.MimeContent.Position = 0;
            message.ZipContent.Position = 0;
        }

        /// <summary>
        /// Загружает содержимое и подписи документа и его вложений, которые сохранение читает лениво.
        /// </summary>
        private static void Load(IDocument document)
        {
            foreach (var member in new IEdoExchangeMember[] { document }.Concat(document.Attachments))
            {
                member.Content.Position = 0;
                foreach (var signature in member.DocumentSignatures)
                    signature.Content.Position = 0;
            }
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("ЭДО");
            using (var scope = _uowService.GetScope())
            {
                var from = _dalFacade.GetRepositories(!toFileStore, null);
                var to = _dalFacade.GetRepositories(toFileStore, null);
                var messages = from.MessageRepository.Query(new EdoMessageQueryParam()).ToList();
                foreach (var message in messages)
                {
                    Load(message);
                    to.MessageRepository.Save(message);
                }
                var documents = from.DocumentRepository.Query(new EdoDocumentQueryParam()).ToList();
                foreach (var document in documents)
                {
                    Load(document);
                    to.DocumentRepository.Save(document);
                }
                scope.Commit();
                progress.ReportProgress(string.Format("Сообщения: перенесено {0}", messages.Count));
                progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
            }
        }
    }
}
