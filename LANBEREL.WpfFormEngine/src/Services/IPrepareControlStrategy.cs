/*
 * Turns a mapping from worker-selection sections to their containers, plus a worker list and a
 * view mode, into WorkerMergeInfo records, the same type that IWorkerFormMergeStrategy.Merge
 * accepts.
 */
using System.Collections.Generic;
using LANBEREL.OrgStructureInteraction.Entities;
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.WpfFormEngine.Services
{
    internal interface IPrepareControlStrategy
    {
        IEnumerable<WorkerMergeInfo> PrepareMergeInfo(IDictionary<SelectingWorkerSection, IEnumerable<DependencyObject>> SectionWithContainers, IEnumerable<IShortWorkerInfo> workers, ViewMode viewMode);
    }
}
