using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.ObjectBuilder2;
using LANBEREL.FormInfrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge;

namespace LANBEREL.WpfFormEngine.Services
{
    /// <summary>
    /// Стратегия работы объедения рабочих для СВ и фиксированного количества оплачеваемых секций
    /// </summary>
    class PrepareExDynamicGridMergeStrategy : BasePrepareControlStrategy
    {
        /// <summary>
        /// With a fixed number of sections, only the first worker in write mode reuses the first
        /// row of a grid whose init mode is 0. Every other case adds a row.
        /// </summary>
        public override IEnumerable<WorkerMergeInfo> PrepareMergeInfo(IDictionary<SelectingWorkerSection, IEnumerable<DependencyObject>> sectionWithContainers, IEnumerable<IShortWorkerInfo> workers, ViewMode viewMode)
        {
            List<WorkerMergeInfo> workerMergeInfos = new List<WorkerMergeInfo>();
            foreach (var worker in workers)
            {
                foreach (var sectionKVP in sectionWithContainers)
                {
                    var workerSection = sectionKVP.Key;
                    // Every container must be an ExDynamicGrid, because the cast in the foreach
                    // throws for any other type.
                    foreach (ExDynamicGrid container in sectionKVP.Value)
                    {
                        //при фиксированном кол-ве секций возможно двух сценария
                        //если первый рабочий и есть уже доступная секция - второй вариант в остальных случаях
                        if (viewMode == ViewMode.Write && worker.Identifier == workers.First().Identifier && container.InitMode == 0 && container.Items.Count > 0)
                        {
                            object control = container.Items[0];
                            workerMergeInfos.Add(GetMergeInfoToExistControl(worker, workerSection, (DependencyObject)control));
                        }
                        else
                        {
                            // Position 0 is passed, but the override here ignores it.
                            workerMergeInfos.Add(GetMergeInfoInNewControl(worker, workerSection, container, 0));
                        }
                    }
                }
            }
            return workerMergeInfos;
        }

        /// <summary>
        /// Всегда используем готовую емкость для записи
        /// Новый грид используется для основного и есть всегда первым в свойстве Items 
        /// </summary>
        protected override WorkerMergeInfo GetMergeInfoInNewControl(IShortWorkerInfo worker, SelectingWorkerSection workerSection, DependencyObject container, int startAddPosition = 0)
        {
            // A new row is added and then made current, so the merge targets the row that was just
            // created. The existing grid is used and no new control is built.
            ExDynamicGrid exDynamic = (ExDynamicGrid)container;
            exDynamic.AddEmptyRow();
            exDynamic.Items.MoveCurrentToLast();
            return GetMergeInfoToExistControl(worker, workerSection, (DependencyObject)exDynamic.Items.CurrentItem);
        }
    }
}
