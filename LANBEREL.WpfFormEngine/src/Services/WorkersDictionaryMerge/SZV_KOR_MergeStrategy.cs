/*
 * Fills the merge catalog for this form with the same four worker values as the initial-form
 * strategy: first name, last name, patronymic and SNILS, all copied unchanged.
 */
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Collections;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    /// <summary>
    /// Стратегия слияния форм "Сведения о застрахованных лицах (корректирующая/дополняющая форма)"
    /// </summary>
    class SZV_KOR_MergeStrategy : BaseFormMergeStrategy
    {
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            ParamsCatalog<object> catalog = new ParamsCatalog<object>();
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.Patronymic, worker.Patronymic);
            // SNILS goes in exactly as stored, with separators kept and no empty check, so the
            // form receives whatever format the worker record holds.
            catalog.AddParameter(WorkerDictionaryParams.SNILS, worker.SNILS);
            return catalog;
        }
    }
}
