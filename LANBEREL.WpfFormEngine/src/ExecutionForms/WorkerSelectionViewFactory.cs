/*
 * Obtains a WorkerSelectionView from ServiceProvider instead of constructing it, leaving its
 * view-model argument to that provider.
 */
using Microsoft.Practices.Unity;
using LANBEREL.WpfFormEngine.Services;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public static class WorkerSelectionViewFactory
    {
        public static WorkerSelectionView GetWorkerSelectionView()
        {
            return ServiceProvider.Get<WorkerSelectionView>();
        }
    }
}
