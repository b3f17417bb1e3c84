/*
 * Pairs each worker with a copy of each section template for sections whose number of entries can
 * grow. For every worker, section and template, it either reuses a visible control already in the
 * section or builds a new one from the template at a computed position. Reuse happens only in
 * Write mode, only for the worker whose identifier matches the first worker's, and only when the
 * section already holds items. After all pairing, every newly built control is appended to its
 * section through IDynamicSection.AddItem.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.ObjectBuilder2;
using LANBEREL.FormInfrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Extensions;
using LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge;

namespace LANBEREL.WpfFormEngine.Services
{
    /// <summary>
    /// Стратегия резолва объедения свободного кол-ва СВ
    /// </summary>
    class PrepareExSectionMergeStrategy : BasePrepareControlStrategy
    {
        public override IEnumerable<WorkerMergeInfo> PrepareMergeInfo(IDictionary<SelectingWorkerSection, IEnumerable<DependencyObject>> workerSectionWithContainers, IEnumerable<IShortWorkerInfo> workers, ViewMode viewMode)
        {
            List<WorkerMergeInfo> workerMergeInfos = new List<WorkerMergeInfo>();
            // Per-section count of new controls made so far in this call, used as an offset so
            // that successive new controls get consecutive numbers.
            Dictionary<SelectingWorkerSection, int> sectionsGrowCounter = new Dictionary<SelectingWorkerSection, int>();
            foreach (var worker in workers)
            {
                foreach (var sectionKVP in workerSectionWithContainers)
                {
                    var workerSection = sectionKVP.Key;
                    foreach (DependencyObject template in sectionKVP.Value)
                    {
                        // The first template met for a section gets offset 0, and each later one
                        // increments the stored counter; with 2 items already in the section, new
                        // controls get 3, then 4, then 5.
                        int growCounter = 0;
                        if (!sectionsGrowCounter.ContainsKey(workerSection))
                        {
                            sectionsGrowCounter.Add(workerSection, growCounter);
                        }
                        else
                        {
                            growCounter = ++sectionsGrowCounter[workerSection];
                        }
                        //совмещение количества секций
                        ItemCollection wrappedControls = workerSection.Items;
                        var allControlCount = wrappedControls.Count;
                        // Both branches equal Count + 1, for example 0 gives 1 and 2 gives 3.
                        // Count stays fixed during the loop because new controls are added only
                        // after it.
                        int startAddPosition = allControlCount == 0 ? 1 : allControlCount + 1;
                        startAddPosition = startAddPosition + growCounter;
                        if (viewMode == ViewMode.Write && worker.Identifier == workers.First().Identifier && allControlCount > 0)
                        {
                            var valueFromExistControl = GetExistControl(template, wrappedControls);
                            // A collapsed existing control is not reused; a new one is built from
                            // the template instead.
                            if ((valueFromExistControl as FrameworkElement).Visibility == Visibility.Collapsed)
                            {
                                workerMergeInfos.Add(GetMergeInfoInNewControl(worker, workerSection, template, startAddPosition));
                            }
                            else
                            {
                                workerMergeInfos.Add(GetMergeInfoToExistControl(worker, workerSection, valueFromExistControl));
                                // Reuse takes no new number, so the counter is stepped back. After
                                // the first template (counter 0) it becomes -1, and the next
                                // template's increment brings it back to 0, giving that template
                                // Count + 1.
                                sectionsGrowCounter[workerSection] = --sectionsGrowCounter[workerSection];
                            }
                        }
                        else
                        {
                            workerMergeInfos.Add(GetMergeInfoInNewControl(worker, workerSection, template, startAddPosition));
                        }
                    }
                }
            }
            // Runs only after all positions are computed, so the Items.Count read above is not
            // changed mid-loop.
            AddControlsToWorkerSection(workerMergeInfos);
            return workerMergeInfos;
        }

        /// <summary>
        /// Reused controls are already in the section and are skipped. Each WorkerSection must
        /// implement IDynamicSection, because the as-cast gives null otherwise and the call then
        /// throws.
        /// </summary>
        protected void AddControlsToWorkerSection(List<WorkerMergeInfo> mergeInfos)
        {
            foreach (WorkerMergeInfo e in mergeInfos)
            {
                if (!e.IsExistingControl)
                {
                    (e.WorkerSection as IDynamicSection).AddItem((e.Control as FrameworkElement));
                }
            }
        }

        /// <summary>
        /// Шаблон на основе которого был создан контрол. Все секции одного шаблона мы самостоятельно группируем
        /// </summary>
        protected virtual DependencyObject GetExistControl(DependencyObject container, ItemCollection wrappedControls)
        {
            // Takes the first ExSection among the section's items whose Header text equals the
            // template's Header. The template must itself be an ExSection, and First throws when
            // nothing matches.
            return (DependencyObject)wrappedControls.GetItems((object e) =>
            {
                ExSection exSection = e as ExSection;
                if (exSection == null)
                {
                    return false;
                }
                if (exSection.Header.ToString() == (container as ExSection).Header.ToString())
                {
                    return true;
                }
                return false;
            }).First();
        }
    }
}
