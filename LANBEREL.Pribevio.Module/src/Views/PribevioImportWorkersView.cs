/*
 * Hosts the workers import view model and also exposes it as a workers list navigation view.
 */
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioImportWorkersModel.
    /// </summary>
    public partial class PribevioImportWorkersView : BaseView<IPribevioImportWorkersModel>, INavigationWorkersListView
    {
        public PribevioImportWorkersView(IPribevioImportWorkersModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The explicit implementation returns the same view model to callers that see only
        /// INavigationWorkersListView.
        /// </summary>
        INavigationWorkerListViewModel INavigationWorkersListView.ViewModel
        {
            get { return ViewModel; }
        }
    }
}
