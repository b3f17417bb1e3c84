/*
 * Builds a new parameter catalog for the RSV2015 form from one worker record. First name, last
 * name, patronymic and SNILS are added unconditionally as stored, and the fired flag is added only
 * when it is known.
 */
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Collections;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    class RSV2015MergeStrategy : BaseFormMergeStrategy
    {
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            IParamsCatalog<object> catalog = new ParamsCatalog<object>();
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.Patronymic, worker.Patronymic);
            catalog.AddParameter(WorkerDictionaryParams.SNILS, worker.SNILS);
            // The fired flag is added only when known, so a null leaves the form field untouched.
            if(worker.IsFired.HasValue)
                catalog.AddParameter(WorkerDictionaryParams.IsFired, worker.IsFired.Value);
            // When IsFired is null, the returned catalog holds only the four name and SNILS
            // entries.
            return catalog;
        }
    }
}
