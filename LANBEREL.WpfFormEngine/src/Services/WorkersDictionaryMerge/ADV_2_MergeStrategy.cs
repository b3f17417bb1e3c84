/*
 * Builds a new parameter catalog from one worker record by overriding the base strategy's
 * ConfigureParamsCatalog, putting in first name, last name, patronymic and SNILS; each call starts
 * empty, so nothing carries over between workers.
 */
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Collections;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    class ADV_2_MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Copies full name and SNILS only; empty values are added as they are, not skipped.
        /// </summary>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            ParamsCatalog<object> catalog = new ParamsCatalog<object>();
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.Patronymic, worker.Patronymic);
            // SNILS keeps whatever spaces or hyphens the worker record holds, as nothing
            // normalises it here.
            catalog.AddParameter(WorkerDictionaryParams.SNILS, worker.SNILS);
            return catalog;
        }
    }
}
