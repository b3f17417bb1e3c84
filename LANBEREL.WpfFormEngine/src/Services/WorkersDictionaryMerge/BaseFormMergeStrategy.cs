namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using LANBEREL.FormInfrastructure.FormParams;
    using LANBEREL.OrgStructureInteraction;
    using LANBEREL.OrgStructureInteraction.Entities;
    using LANBEREL.Utility.Collections;
    using Microsoft.Practices.Unity;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.WpfFormEngine.ExecutionForms;
    using LANBEREL.WpfFormEngine.FormBuild;





    /// <summary>
    /// Базовый класс вспомогательный для подстановки данных из справочника сотрудников в форму. Необходим для гибкого и расширяемого выполнения действий при подстановке разных данных для форм.
    /// </summary>
    internal abstract class BaseFormMergeStrategy : IWorkerFormMergeStrategy
    {
        /// <summary>
        /// Произвести подстановку данных в разделы с данными о работниках
        /// </summary>
        /// <param name="mergeInfos">входная коллекция с данными, подставляемыми в разделы</param>
        public void Merge(IEnumerable<WorkerMergeInfo> mergeInfos)
        {
            // All workers are looked up before any section is filled.
            var workerFullMergeInfos = this.GetFullInfoPairs(mergeInfos);
            foreach (var fullInfo in workerFullMergeInfos)
            {
                UIElement workerSection = fullInfo.Control;
                IWorkerInfo foundWorkerInfo = fullInfo.Worker;
                
                // Each subclass decides which form parameters are set from the worker's data.
                IParamsCatalog<object> paramsCatalog = this.ConfigureParamsCatalog(foundWorkerInfo);
                var workerDictionaryParamsSetter = WorkerDictionaryParamsSetter.Instance;
                // One shared setter instance fills every section.
                workerDictionaryParamsSetter.SetWorkerParams(workerSection, paramsCatalog);
            }
        }

        /// <summary>
        /// Получить полную информацию о работниках и их разделах по неполной
        /// </summary>
        /// <param name="mergeInfos">входная коллекция неполной информации, где есть информация про раздел, но нет информации про работника</param>
        /// <returns>полная информация о работнике и разделе, которая есть во входной коллекции</returns>
        private IList<WorkerFullMergeInfo> GetFullInfoPairs(IEnumerable<WorkerMergeInfo> mergeInfos)
        {
            // получить список заполненных по работникам
            var foundWorkerInfoes = ServiceProvider.Get<IWorkersDictionary>().GetWorkersInfo(new WorkersDictionaryQueryParam { WorkerIdentifiers = mergeInfos.Select(m => m.Worker.Identifier).ToList() });

            // Pairs follow the order of mergeInfos, one per input entry, duplicates included.
            var resultPairs = new List<WorkerFullMergeInfo>();
            foreach (var info in mergeInfos)
            {
                // First throws when the directory returns no entry for an identifier, which aborts
                // the whole merge before any section is filled.
                var foundInfo = foundWorkerInfoes.First(w => w.Identifier == info.Worker.Identifier);
                WorkerFullMergeInfo workerFullMergeInfo = new WorkerFullMergeInfo { Worker = foundInfo, Control = info.Control, WorkerSection = info.WorkerSection };
                resultPairs.Add(workerFullMergeInfo);
            }

            return resultPairs;
        }

        /// <summary>
        /// Настроить каталог параметров
        /// </summary>
        /// <param name="worker">из какого раздела брать информацию</param>
        /// <returns>сконфигурированны каталог</returns>
        protected abstract IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker);
    }
}
