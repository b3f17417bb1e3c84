/*
 * Builds a new parameter catalog for the stage export form from one worker record by overriding
 * the base strategy's ConfigureParamsCatalog. Each call starts from an empty catalog, so no values
 * carry over between workers.
 */
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Collections;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    /// <summary>
    /// Стратегия слияния форм "Выгрузка этапов"
    /// </summary>
    class SZV_STAGE_MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Copies only full name and SNILS into the stage export form.
        /// </summary>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            ParamsCatalog<object> catalog = new ParamsCatalog<object>();
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.Patronymic, worker.Patronymic);
            // SNILS goes in exactly as stored, separators included, even when it is empty or null.
            catalog.AddParameter(WorkerDictionaryParams.SNILS, worker.SNILS);
            return catalog;
        }
    }
}
