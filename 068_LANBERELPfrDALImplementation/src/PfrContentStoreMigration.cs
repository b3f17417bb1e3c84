using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pfr.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документооборотов ПФР (MIME и архивы транзакций, документы и их подписи)
    /// между базой данных и файлами: каждый документооборот читает через набор репозиториев
    /// текущего хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class PfrContentStoreMigration : IPfrContentStoreMigration
    {
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;

        public PfrContentStoreMigration(IPfrUoWService uowService, IPfrDalFacade dalFacade)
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
            progress.ReportHeader("ПФР");
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.GetRepositories(toFileStore).ExchangeRepository;
                var exchanges = _dalFacade.GetRepositories(!toFileStore).ExchangeRepository.Query(new PfrExchangeQueryParam()).ToList();
                foreach (var exchange in exchanges)
                {
                    foreach (var transaction in exchange.Transactions)
                    {
                        transaction.MimeContent.Position = 0;
                        transaction.ZipContent.Position = 0;
                        foreach (var document in transaction.Documents)
                        {
                            document.Content.Position = 0;
                            foreach (var signature in document.Signatures)
                                signature.Content.Position = 0;
                        }
                    }
                    to.Save(exchange);
                }
                scope.Commit();
                progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
            }
        }
    }
}
