using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Tax.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов (с доверенностями и подписями), сообщений, транзакций и
    /// отчетов ИОН между базой данных и файлами: каждую запись читает через набор репозиториев
    /// текущего хранилища и сохраняет через набор другого, все в одной единице работы. Документы без
    /// маршрута не переносятся: файловое хранилище раскладывает документы по организации маршрута.
    /// Также переносит из другой базы этой программы все записи ее организаций.
    /// </summary>
    public class TaxContentStoreMigration : ITaxContentStoreMigration
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;

        public TaxContentStoreMigration(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Читает в единице работы над другой базой подключения (с маршрутами, их доверенностями и
        /// шаблонами), сообщения, документы (с содержимым, доверенностью, подписями, вложениями,
        /// маршрутом, сообщением, сведениями о предоставлении, журналом и данными для отчетности),
        /// транзакции, отчеты ИОН и отключенные отчеты, загружая все, что прочтет их сохранение, и
        /// сохраняет их в текущую базу, фиксируя каждый вид: сохранение ищет в базе подключение,
        /// маршрут и начальное сообщение, на которые ссылается запись. Документы без маршрута,
        /// транзакции и отчеты ИОН без подключения не относятся ни к одной организации и не переносятся.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("ФНС");
            List<IConnection> connections;
            List<IMessage> messages;
            List<IDocument> documents;
            List<ITransfer> transfers;
            List<IIonOnlineReport> reports;
            List<IDisabledReporting> disabledReportings;
            var source = new LinqToSqlUnitOfWorkFactory<TaxDataContext>().SetDataContextProvider(() => new TaxDataContext(connectionString));
            using (BaseUnitOfWorkService.StartReadonlyScope(source))
            {
                var from = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                connections = Read(from.ConnectionRepository.Query(new ConnectionQueryParam()), c =>
                {
                    Load(c.ProcurationContent);
                    foreach (var route in c.Routes)
                    {
                        Load(route.ProcurationContent);
                        foreach (var template in route.Templates)
                            Load(template.Content);
                    }
                });
                messages = Read(from.MessageRepository.Query(new TaxMessageQueryParam()), m => { Load(m); Load(m.ArchivedContent); });
                documents = Read(from.DocumentRepository.Query(new TaxDocumentQueryParam { WithRoute = true, IsAttachment = false }), LoadDocument);
                transfers = Read(from.TransferRepository.Query(new TaxTransferQueryParam()).Where(t => t.ConnectionIdentifier != Guid.Empty), Load);
                reports = Read(from.IonOnlineReportRepository.Query(new TaxIonOnlineQueryParam()).Where(r => r.Connection != null), r => Load(r.Content));
                disabledReportings = from.DisabledReportingRepository.Query(new TaxDisabledReportingQueryParam()).ToList();
            }
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.Repositories;
                Write(scope, "Подключения", connections, to.ConnectionRepository.Save, progress);
                // Начальное сообщение сохраняется и фиксируется раньше ответов на него.
                var messageRepository = to.MessageRepository;
                foreach (var level in messages.GroupBy(Depth).OrderBy(l => l.Key))
                    Write(scope, null, level.ToList(), messageRepository.Save, progress);
                progress.ReportProgress(string.Format("Сообщения: перенесено {0}", messages.Count));
                Write(scope, "Документы", documents, to.DocumentRepository.Save, progress);
                Write(scope, "Транзакции", transfers, to.TransferRepository.Save, progress);
                Write(scope, "Отчеты ИОН", reports, to.IonOnlineReportRepository.Save, progress);
                Write(scope, "Отключенные отчеты", disabledReportings, to.DisabledReportingRepository.Save, progress);
            }
        }

        private static List<T> Read<T>(IEnumerable<T> found, Action<T> load)
        {
            var items = found.ToList();
            items.ForEach(load);
            return items;
        }

        private static void Write<T>(IUnitOfWorkScope scope, string title, List<T> items, Action<T> save, IProgressReport progress)
        {
            items.ForEach(save);
            scope.Commit();
            if (title != null)
                progress.ReportProgress(string.Format("{0}: перенесено {1}", title, items.Count));
        }

        /// <summary>
        /// Загружает все, что читает сохранение документа: без загрузки оно не пишет содержимое,
        /// подписи, вложения и связи, а отложенная загрузка после единицы работы прочла бы не ту базу.
        /// </summary>
        private static void LoadDocument(IDocument d)
        {
            Load(d);
            Load(d.ProcurationContent);
            Touch(d.RelatedRoute, d.RelatedMessage, d.Tax, d.HistoryRecords, d.ReportingDatas, d.AsAttachProperties);
            foreach (var signature in d.Signatures)
                Load(signature);
            foreach (var attachment in d.Attachments)
            {
                Load(attachment);
                foreach (var signature in attachment.Signatures)
                    Load(signature);
            }
        }

        /// <summary>
        /// Члены передаются только ради их загрузки при чтении.
        /// </summary>
        private static void Touch(params object[] members)
        {
        }

        private static int Depth(IMessage message)
        {
            var depth = 0;
            for (var top = message.TopMessage; top != null; top = top.TopMessage)
                depth++;
            return depth;
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("ФНС");
            using (var scope = _uowService.GetScope())
            {
                var from = _dalFacade.GetRepositories(!toFileStore);
                var to = _dalFacade.GetRepositories(toFileStore);
                Move("Документы", from.DocumentRepository.Query(new TaxDocumentQueryParam { WithRoute = true }), d =>
                {
                    Load(d);
                    Load(d.ProcurationContent);
                    foreach (var signature in d.Signatures.Where(s => s.HasContent))
                        Load(signature);
                    to.DocumentRepository.Save(d);
                }, progress);
                Move("Сообщения", from.MessageRepository.Query(new TaxMessageQueryParam()), m =>
                {
                    Load(m);
                    Load(m.ArchivedContent);
                    to.MessageRepository.Save(m);
                }, progress);
                Move("Транзакции", from.TransferRepository.Query(new TaxTransferQueryParam()), t => { Load(t); to.TransferRepository.Save(t); }, progress);
                Move("Отчеты ИОН", from.IonOnlineReportRepository.Query(new TaxIonOnlineQueryParam()),
                    r => { Load(r.Content); to.IonOnlineReportRepository.Save(r); }, progress);
                scope.Commit();
            }
        }

        private static void Move<T>(string title, IEnumerable<T> found, System.Action<T> move, IProgressReport progress)
        {
            var items = found.ToList();
            items.ForEach(move);
            progress.ReportProgress(string.Format("{0}: перенесено {1}", title, items.Count));
        }

        /// <summary>
        /// Читает содержимое из текущего хранилища, после чего оно считается измененным и
        /// записывается при сохранении.
        /// </summary>
        private static void Load(IContentEntity entity)
        {
            Load(entity.Content);
        }

        private static void Load(System.IO.Stream content)
        {
            if (content != null)
                content.Position = 0;
        }
    }
}
