using System.Windows;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    /// <summary>
    /// Содержит информацию о сотруднике для слияния, которая находится внутри какой-либо секции SelectingWorkerSection (сотрудники по ФФС)
    /// </summary>
    internal struct WorkerFullMergeInfo
    {
        /// <summary>
        /// The full worker record, used when the worker comes from a SelectingWorkerSection.
        /// </summary>
        public IWorkerInfo Worker { get; set; }

        public UIElement Control { get; set; }

        public SelectingWorkerSection WorkerSection { get; set; }
    }

    /// <summary>
    /// Содержит информацию о сотруднике для слияния (сотрудники по оргструктуре)
    /// </summary>
    internal struct WorkerMergeInfo
    {
        public IShortWorkerInfo Worker { get; set; }

        public UIElement Control { get; set; }

        public SelectingWorkerSection WorkerSection { get; set; }

        /// <summary>
        /// Marks whether Control already existed in the form rather than having been created for
        /// this merge.
        /// </summary>
        public bool IsExistingControl { get; set; }
    }
}
