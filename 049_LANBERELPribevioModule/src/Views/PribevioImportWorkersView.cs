using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioImportWorkersModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioImportWorkersView : BaseView<IPribevioImportWorkersModel>, INavigationWorkersListView
    {
        public PribevioImportWorkersView(IPribevioImportWorkersModel viewModel)
            : base(viewModel)
        {
        }

        INavigationWorkerListViewModel INavigationWorkersListView.ViewModel
        {
            get { return ViewModel; }
        }
    }
}
