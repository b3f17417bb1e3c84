/*
 * Code-behind for the worker state request view; the constructor hands the view model to the base
 * view, then loads the XAML.
 */
namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Interaction logic for WorkerStateRequestView.xaml
    /// </summary>
    internal partial class WorkerStateRequestView
    {
        public WorkerStateRequestView(IWorkerStateRequestViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
