/*
 * Runs a group export of IDisabiltySheet records to a file as a repository activity. The sheets
 * are first reloaded with their content inside a read-committed unit-of-work scope. They are then
 * checked to share one connection and one version, and handed to an exporter that the factory
 * picks from the first sheet. The same progress object receives the start message and is passed on
 * to the exporter.
 */
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Factories;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    public class ExportDisabiltySheetActivity : Activity
    {
        private IEnumerable<IDisabiltySheet> _disabiltySheets;
        private string _filePath;

        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly IDisabiltySheetExportFactory _disabiltySheetExportFactory;

        public ExportDisabiltySheetActivity(
            IEnumerable<IDisabiltySheet> disabiltySheets,
            string filePath,
            IPribevioDalFacade dalFacade,
            IPribevioUoWService uowService,
            IDisabiltySheetExportFactory disabiltySheetExportFactory)
        {
            _disabiltySheets = disabiltySheets;
            _filePath = filePath;

            _dalFacade = dalFacade;
            _uowService = uowService;
            _disabiltySheetExportFactory = disabiltySheetExportFactory;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
            {
                // ToArray forces every Reload to run while the unit-of-work scope is still open.
                // Select is lazy, so without it the reloads would run later, outside the scope.
                _disabiltySheets = _disabiltySheets
                    .Select(t => t = _dalFacade.Repositories.DisabiltySheetRepository.Reload(t, _dalFacade.Includes.DisabiltyIncludesSet.LoadContent)).ToArray();
            }

            progress.ReportProgress("Начат экспорт ЭЛН");

            // An empty input makes First throw InvalidOperationException before any export starts.
            // Connections are compared by Identifier, not by reference, so reloaded instances of
            // the same connection pass.
            IConnection connection = _disabiltySheets.First().Connection;
            if (!_disabiltySheets.All(t => t.Connection.Identifier == connection.Identifier))
            {
                throw new System.Exception("Нельзя экспортировать ЭЛН для разных подключений.");
            }

            string version = _disabiltySheets.First().Version;
            if (!_disabiltySheets.All(t => t.Version == version))
            {
                throw new System.Exception("Нельзя выполнить групповой экспорт для ЭЛН разных версий.");
            }

            // The first sheet is enough to choose the exporter because the checks above ensure all
            // sheets share its connection and version.
            _disabiltySheetExportFactory.CreateExporter(_disabiltySheets.First())
                .Export(_filePath, _disabiltySheets, progress);
        }
    }
}
