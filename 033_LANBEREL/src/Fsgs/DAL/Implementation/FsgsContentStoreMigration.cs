using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документооборотов ФСГС (MIME и архивы транзакций, документы и их подписи)
    /// между базой данных и файлами: каждый документооборот читает через набор репозиториев
    /// текущего хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class FsgsContentStoreMigration : IFsgsContentStoreMigration
    {
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsDalFacade _dalFacade;

        public FsgsContentStoreMigration(IFsgsUoWService uowService, IFsgsDalFacade dalFacade)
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
            progress.ReportHeader("ФСГС");
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.GetRepositories(toFileStore).ExchangeRepository;
                var exchanges = _dalFacade.GetRepositories(!toFileStore).ExchangeRepository.Query(new FsgsExchangeQueryParam()).ToList();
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
