/*
 * Fills the worker-selection areas of a form with data about the given workers. The fill method
 * runs on the UI thread and finds every SelectingWorkerSection under the target element. It loads
 * each section's templates, collects the controls flagged as worker containers, and groups them by
 * concrete control type across all sections. Each type group goes to a per-type preparation
 * strategy that yields WorkerMergeInfo items. The combined list is then handed to one form-level
 * merge strategy, chosen by the first section's WorkersSectionType. Both strategy tables are built
 * once in the static constructor and shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using LANBEREL.FormInfrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Extensions;
using LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge;

namespace LANBEREL.WpfFormEngine.Services
{
    /// <summary>
    /// Сервис по заполнению форм информацией о сотрудниках.
    /// </summary>
    public static class WorkersDictionaryMergeService
    {
        /// <summary>
        /// Словарь стратегий помещения данных из объекта данных по работнику.
        /// </summary>
        static Dictionary<Type, IPrepareControlStrategy> _prepareMergeInfoStrategy;

        /// <summary>
        /// Словарь определений форм для которых должен производиться перенос.
        /// </summary>
        static IDictionary<WorkersSectionType, IWorkerFormMergeStrategy> _mergeFormStrategies;

        /// <summary>
        /// Each WorkersSectionType may be registered only once. Dictionary.Add throws on a
        /// duplicate key, which would make the type initializer fail and leave the whole service
        /// unusable.
        /// </summary>
        static WorkersDictionaryMergeService()
        {
            _mergeFormStrategies = new Dictionary<WorkersSectionType, IWorkerFormMergeStrategy>();
            _mergeFormStrategies.Add(WorkersSectionType.ADV_1, new ADV_1_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.ADV_2, new ADV_2_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.ADV_3, new ADV_3_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.SZV_K, new SZV_K_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.NDFL2, new NDFL2MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.RSV_1_2015_Part6, new RSV2015MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.SZV_M, new SZV_M_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.SZV_STAGE, new SZV_STAGE_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.RegistryInfo, new RegistryInfo_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.DSV_reestr, new DSV_reestr_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.RASCHSV, new RASCHSVMergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.SZV_ISH, new SZV_ISH_MergeStrategy());
            _mergeFormStrategies.Add(WorkersSectionType.SZV_KOR, new SZV_KOR_MergeStrategy());

            // Keys are exact runtime types matched by equality, not by inheritance, so a subclass
            // of ExTab finds no strategy and triggers the exception below. ExSection and
            // SelectingExSection map to the same strategy class, each with its own instance.
            _prepareMergeInfoStrategy = new Dictionary<Type, IPrepareControlStrategy>();
            _prepareMergeInfoStrategy.Add(typeof(ExTab), new PrepareExTabMergeStrategy());
            _prepareMergeInfoStrategy.Add(typeof(ExSection), new PrepareExSectionMergeStrategy());
            _prepareMergeInfoStrategy.Add(typeof(SelectingExSection), new PrepareExSectionMergeStrategy());
			_prepareMergeInfoStrategy.Add(typeof(ExDynamicGrid), new PrepareExDynamicGridMergeStrategy());
        }

        /// <summary>
        /// Объединить элементы формы с элементами работника.
        /// </summary>
        /// <param name="workers">Структура до сотрудника.</param>
        /// <param name="targetElement">Корневой элемент, который требуется обработать.</param>
        /// <param name="viewMode">Режим отображения формы.</param>
        public static void FillWorkersInfoToControls(IList<IShortWorkerInfo> workers, UIElement targetElement, ViewMode viewMode)
        {
            // The whole body runs inside the delegate given to UIThreadDispatcher.Instance.Invoke,
            // because it walks and reads WPF dependency objects, which belong to their dispatcher
            // thread. A return inside the lambda ends only the delegate.
            UIThreadDispatcher.Instance.Invoke(() => 
            {
                IList<SelectingWorkerSection> selectingWorkerSections = null;

                List<WorkerMergeInfo> mergeWorkerInfo = new List<WorkerMergeInfo>();

                IDictionary<Type, TypeContainerGroup> containerGroup = new Dictionary<Type, TypeContainerGroup>();

                // находим на форме элементы выбора работника
                IEnumerable<DependencyObject> controls =
                    targetElement.FilterChildControlsOfType<DependencyObject>((e) => e is SelectingWorkerSection);

                // A form with no worker-selection section is left untouched, and no strategy runs.
                if (controls == null || controls.Count() == 0)
                    return;

                selectingWorkerSections = controls.Cast<SelectingWorkerSection>().ToList();

                foreach (var itemWorkerSection in selectingWorkerSections)
                {
                    IList<UIElement> templateElements = new List<UIElement>();

                    // Templates are loaded first so that TemplateElements is populated. When a
                    // section has no templates, the section itself is searched for containers.
                    itemWorkerSection.LoadTemplates();
                    if (itemWorkerSection.TemplateElements != null && itemWorkerSection.TemplateElements.Any())
                    {
                        templateElements = itemWorkerSection.TemplateElements;
                    }
                    else
                    {
                        templateElements.Add(itemWorkerSection);
                    }

                    // Grouping by GetType merges containers of the same type from different
                    // sections into one TypeContainerGroup, keyed by section. For example, two
                    // sections that each hold ExTab containers give one ExTab entry with two
                    // section keys.
                    foreach (IGrouping<Type, DependencyObject> containerGroupItem in GetContainerControlsForWorkers(templateElements).GroupBy(e => e.GetType()))
                    {
                        if (containerGroup.ContainsKey(containerGroupItem.Key))
                            containerGroup[containerGroupItem.Key].SectionWithContainers
                                .Add(itemWorkerSection, containerGroupItem);                        
                        else
                            containerGroup.Add(containerGroupItem.Key, 
                                new TypeContainerGroup() {
                                    ContainerType = containerGroupItem.Key,
                                    SectionWithContainers = new Dictionary<ExecutionForms.SelectingWorkerSection,IEnumerable<DependencyObject>>() { 
                                        { itemWorkerSection, containerGroupItem }
                                    }
                                });
                    }
                }

                // Each container type is prepared once, together with all its sections. A type
                // without a registered strategy aborts the whole fill with an exception, and
                // nothing is merged.
                foreach (var groupItem in containerGroup)
	            {
                    if (_prepareMergeInfoStrategy.ContainsKey(groupItem.Key))
                    {
                        IEnumerable<WorkerMergeInfo> mergeInfoFromStrategy = _prepareMergeInfoStrategy[groupItem.Key]
                            .PrepareMergeInfo(groupItem.Value.SectionWithContainers, workers, viewMode);

                        mergeWorkerInfo.AddRange(mergeInfoFromStrategy);
                    }
                    else
                    {
                        throw new Exception("Для данного типа элемента не определена стратегия помещения данных из работника.");           
                    }
	            }

                // The form-level strategy is chosen from the first section only; the
                // WorkersSectionType of later sections is not consulted.
                WorkersSectionType workerSectionType = selectingWorkerSections.First().WorkersSectionType;

                if (_mergeFormStrategies.ContainsKey(workerSectionType))
                {
                    // Merge receives the items from every type strategy in a single list.
                    _mergeFormStrategies[workerSectionType].Merge(mergeWorkerInfo);
                }
                else
                {
                    throw new Exception("Для указанной формы не задан метод переноса данных о сотрудниках в отчетную форму.");
                }


            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// Получить элементы-контейнеры, в которые будут помещаться данные по работнику.
        /// </summary>
        private static IEnumerable<DependencyObject> GetContainerControlsForWorkers(IEnumerable<UIElement> controls)
        {
            List<DependencyObject> result = new List<DependencyObject>();

            foreach (var el in controls)
            {
                // Keeps only the controls whose IsWorkerContainerProperty value is true; results
                // from all roots are concatenated into one list.
                result.AddRange(el.FilterChildControlsOfType<DependencyObject>(e => {

                    var isWorkerContainer = e.GetValue(SelectingWorkerSection.IsWorkerContainerProperty);

                    // A null or false value means the control is not a container.
                    return isWorkerContainer != null && (bool)isWorkerContainer;
                }));
            }

            return result;
        }

        /// <summary>
        /// Per-type bucket that maps each SelectingWorkerSection to the containers of ContainerType
        /// found under it. Only SectionWithContainers is passed to the preparation strategies.
        /// </summary>
        class TypeContainerGroup
        {
            public TypeContainerGroup()
            {
                this.SectionWithContainers = new Dictionary<ExecutionForms.SelectingWorkerSection, IEnumerable<DependencyObject>>();
                ContainerType = null;
            }
            public Type ContainerType { get; set; }
            public IDictionary<ExecutionForms.SelectingWorkerSection, IEnumerable<DependencyObject>> SectionWithContainers { get; set; }
        }
    }
}
