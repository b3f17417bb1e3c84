/*
 * Fills the merge catalog for this form with just four worker values: first name, last name,
 * patronymic and SNILS, each taken straight from the worker record.
 */
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Collections;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    /// <summary>
    /// Стратегия слияния форм "Сведения о застрахованных лицах (исходная форма)"
    /// </summary>
    class SZV_ISH_MergeStrategy : BaseFormMergeStrategy
    {
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            ParamsCatalog<object> catalog = new ParamsCatalog<object>();
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.Patronymic, worker.Patronymic);
            // Unlike the registration strategy, SNILS is added raw here, keeping any spaces or
            // hyphens, and it is added even when empty.
            catalog.AddParameter(WorkerDictionaryParams.SNILS, worker.SNILS);
            return catalog;
        }
    }
}
