using Microsoft.Practices.Unity;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public static class WorkerSelectionViewFactory
    {
        /// <summary>
        /// Resolved from the container so the view model argument is injected.
        /// </summary>
        public static WorkerSelectionView GetWorkerSelectionView()
        {
            return IoC.Container.Resolve<WorkerSelectionView>();
        }
    }
}
