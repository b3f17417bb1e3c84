/*
 * When the inf:UseFileStore setting is true, moves the content of every tax transfer into files,
 * inside one read-write unit-of-work scope. For each transfer, its connection is looked up by
 * identifier to reach the owning company. The company identifier and the transfer identifier are
 * then passed as strings to the repository's move method.
 */
using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;


namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class MoveTransfersContentToFilesActivity : Activity
    {
        private readonly IApplicationSettingsService _settings;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;

        public MoveTransfersContentToFilesActivity(
            IApplicationSettingsService settings
            , ITaxUoWService uowService
            , ITaxDalFacade dalFacade
        ) {
            _settings = settings;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        protected override void InnerRun(IProgressReport progress) {
            if (_settings.GetSetting<bool>("inf:UseFileStore")) {
                using (_uowService.GetReadWriteScope(false)) {
                    // ToArray loads all transfers before any content is moved.
                    foreach (ITransfer transfer in
                        _dalFacade.Repositories.TransferRepository.Query(new TaxTransferQueryParam()).ToArray()) {
                            // First throws when no connection matches the transfer's connection
                            // identifier, and that exception stops the loop.
                            IConnection connection =
                                _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam {
                                    ConnectionIdentifiers = new[] {transfer.ConnectionIdentifier}
                                }).First();
                            _dalFacade.Repositories.TransferRepository.MoveContentToFiles(
                                connection.Company.Identifier.ToString()
                                , transfer.Identifier.ToString());
                    }
                }
            }
        }
    }
}
