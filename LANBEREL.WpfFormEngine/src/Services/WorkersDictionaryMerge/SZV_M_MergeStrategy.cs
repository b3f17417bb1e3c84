/*
 * Fills the merge catalog for this form from one worker with five values: first name, last name,
 * patronymic, SNILS and INN, copied unchanged and without checks.
 */
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Collections;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    /// <summary>
    /// Стратегия слияния форм "Сведения о застрахованных лицах (месячная форма)"
    /// </summary>
    class SZV_M_MergeStrategy : BaseFormMergeStrategy
    {
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            ParamsCatalog<object> catalog = new ParamsCatalog<object>();
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.Patronymic, worker.Patronymic);
            // SNILS is not cleaned of spaces or hyphens here, unlike in the registration strategy.
            catalog.AddParameter(WorkerDictionaryParams.SNILS, worker.SNILS);
            // INN is the one value added beyond the ISH and KOR strategies; like the others it is
            // added even when empty.
            catalog.AddParameter(WorkerDictionaryParams.Inn, worker.INN);
            return catalog;
        }
    }
}
