/*
 * Exposes an import-parameters view built on its view model and hands that same view model out
 * through the IConnectionImportParamsView interface, so callers see it as
 * IConnectionImportParamsViewModel.
 */
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление параметров импорта подключения ФСС.
    /// </summary>
    public partial class PribevioCompanyImportParamsView : BaseView<IPribevioCompanyImportParamsViewModel>, IConnectionImportParamsView
    {
        public PribevioCompanyImportParamsView(IPribevioCompanyImportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        IConnectionImportParamsViewModel IConnectionImportParamsView.ViewModel
        {
            get { return ViewModel; }
        }
    }
}
