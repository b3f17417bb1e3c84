/*
 * Imports workers from a 2-NDFL stream into the company held by the base activity. InnerRun reads
 * the version parameter from the stream, has the factory pick the importer for that version,
 * rewinds the stream, and passes it with the save callback to that importer. Because the stream is
 * read twice, it must support seeking.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.FormInfrastructure.SearchParamEngine;

namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
    internal class ImportWorkersFrom2NdflActivity : ForCompanyActivity
    {
        private readonly System.IO.Stream _ndfl2Content;
        private readonly Action<IWorker> _saveWorkerAction;
        private readonly ISearchParamEngineService _searchParamEngineService;
        private readonly IWorkersFrom2NdflImporterFactory _workersFrom2NdflImporterFactory;

        internal ImportWorkersFrom2NdflActivity(System.IO.Stream ndfl2Content, Action<IWorker> saveWorkerAction, ISearchParamEngineService searchParamEngineService, IWorkersFrom2NdflImporterFactory workersFrom2NdflImporterFactory)
        {
            _ndfl2Content = ndfl2Content;
            _saveWorkerAction = saveWorkerAction;
            _searchParamEngineService = searchParamEngineService;
            _workersFrom2NdflImporterFactory = workersFrom2NdflImporterFactory;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress("Импорт сотрудников из 2-НДФЛ...");

            // When the version parameter is missing this gives null, and the factory then throws,
            // so no worker is imported.
            var version = _searchParamEngineService.GetParamValue(_ndfl2Content, TaxParamNames.NdflVersion)?.ToString();

            var importer = _workersFrom2NdflImporterFactory.GetImporter(version);
            // Reading the version moves the stream position; without this rewind the importer
            // would start deserializing wherever that read stopped.
            _ndfl2Content.Position = 0;
            importer.Import(progress, _company, _ndfl2Content, _saveWorkerAction);
                            
            progress.ReportProgress("Импорт завершен.");
        }
    }
}
