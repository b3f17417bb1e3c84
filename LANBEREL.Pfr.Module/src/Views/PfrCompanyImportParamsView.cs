/*
 * View that hosts the import parameters of a connection and gives its typed model to callers that
 * know it only as IConnectionImportParamsView.
 */
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Представление параметров импорта подключения ПФР.
    /// </summary>
    public partial class PfrCompanyImportParamsView : BaseView<IPfrCompanyImportParamsViewModel>, IConnectionImportParamsView
    {
        public PfrCompanyImportParamsView(IPfrCompanyImportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning ViewModel compiles only because the typed model converts to
        /// IConnectionImportParamsViewModel.
        /// </summary>
        IConnectionImportParamsViewModel IConnectionImportParamsView.ViewModel
        {
            get { return ViewModel; }
        }
    }
}
