/*
 * Chooses the importer for a 2-NDFL schema version string, building a new instance on each call
 * and giving it the same DAL facade, worker part builder and dictionary service. The versions
 * "5.04", "5.05" and "5.06" are supported, and any other value throws.
 */
using System;
using LANBEREL.OrgStructure.DAL;

namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
    public class WorkersFrom2NdflImporterFactory : IWorkersFrom2NdflImporterFactory
    {
        private readonly IOrgStructureDalFacade _dalFacade;
        private readonly LANBEREL.OrgStructure.DAL.Builders.IWorkerPartBuilder _workerPartBuilder;
        private readonly LANBEREL.DictionaryRepository.ISerializableDictionaryService _dicService;

        public WorkersFrom2NdflImporterFactory(IOrgStructureDalFacade dalFacade, LANBEREL.OrgStructure.DAL.Builders.IWorkerPartBuilder workerPartBuilder, LANBEREL.DictionaryRepository.ISerializableDictionaryService dicService)
        {
            _dalFacade = dalFacade;
            _workerPartBuilder = workerPartBuilder;

            _dicService = dicService;
        }

        /// <summary>
        /// Matching is exact string equality, so "5.4" or a padded value fails. Null also fails and
        /// shows as empty text in the exception message.
        /// </summary>
        public IWorkersFrom2NdflImporter GetImporter(string version)
        {
            if (version == "5.04")
                return new WorkersFrom2NdflImporter504(_dalFacade, _workerPartBuilder, _dicService);
            if (version == "5.05")
                return new WorkersFrom2NdflImporter505(_dalFacade, _workerPartBuilder, _dicService);
            if (version == "5.06")
                return new WorkersFrom2NdflImporter506(_dalFacade, _workerPartBuilder, _dicService);

            throw new Exception(String.Format("Не удалось получить импортер для версии {0}. Эта версия не поддерживает импорт сотрудников.", version));
        }
    }
}
