using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;

namespace LANBEREL.Tax.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов (с доверенностями и подписями), сообщений, транзакций и
    /// отчетов ИОН между базой данных и файлами: каждую запись читает через набор репозиториев
    /// текущего хранилища и сохраняет через набор другого, все в одной единице работы. Документы без
    /// маршрута не переносятся: файловое хранилище раскладывает документы по организации маршрута.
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

        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            throw new System.NotSupportedException();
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
