/*
 * Shows the worker selection screen bound to the injected view model, which is also kept in
 * ViewModel so callers can reach it after construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Interaction logic for WorkerSelectionView.xaml
    /// </summary>
    public partial class WorkerSelectionView : UserControl
    {
        public WorkerSelectionView(IWorkerSelectionViewModel viewModel)
        {
            InitializeComponent();

            ViewModel = viewModel;
            DataContext = viewModel;
        }

        public IWorkerSelectionViewModel ViewModel { get; private set; }
    }
}
