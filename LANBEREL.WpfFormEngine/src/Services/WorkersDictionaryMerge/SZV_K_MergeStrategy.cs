/*
 * Builds a new parameter catalog for the SZV_K form from one worker record by overriding the base
 * strategy's ConfigureParamsCatalog, with no state kept between calls.
 */
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Collections;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    class SZV_K_MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Copies SNILS, full name and birthday; every value is added even when empty or null.
        /// </summary>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            ParamsCatalog<object> catalog = new ParamsCatalog<object>();
            // SNILS is added first here and keeps any separators the record holds; it is the
            // registration info strategy that strips spaces and hyphens.
            catalog.AddParameter(WorkerDictionaryParams.SNILS, worker.SNILS);
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.Patronymic, worker.Patronymic);
            catalog.AddParameter(WorkerDictionaryParams.Birthday, worker.Birthday);
            return catalog;
        }
    }
}
