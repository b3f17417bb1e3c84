/*
 * Applies worker dictionary values to a form element by passing them to a FormParamsSetter that
 * uses the worker dictionary loader. One shared instance serves all callers.
 */
using System.Windows;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine.Services.ResourcesService;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Устанавливает данные работника из справочника в раздел формы по конфигурации реквизитов
    /// справочника работников.
    /// </summary>
    internal class WorkerDictionaryParamsSetter : IWorkerDictionaryParamsSetter
    {
        private static WorkerDictionaryParamsSetter _instance;

        /// <summary>
        /// One setter and loader are reused for every call.
        /// </summary>
        private readonly FormParamsSetter _setter = new FormParamsSetter(new WorkerDictionaryParamsLoader());

        public static WorkerDictionaryParamsSetter Instance
        {
            // Created on first access and reused afterwards.
            get { return _instance ?? (_instance = new WorkerDictionaryParamsSetter()); }
        }

        public void SetWorkerParams(DependencyObject control, IParamsCatalog<object> workerDictionaryParams)
        {
            _setter.SetFormParams(control, workerDictionaryParams);
        }
    }
}
