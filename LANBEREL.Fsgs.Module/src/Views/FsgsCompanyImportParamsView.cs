/*
 * WPF view for FSGS connection import parameters. It also implements IConnectionImportParamsView,
 * so generic import code can reach its view model through that common interface.
 */
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление параметров импорта подключения ФСГС.
    /// </summary>
    public partial class FsgsCompanyImportParamsView : BaseView<IFsgsCompanyImportParamsViewModel>, IConnectionImportParamsView
    {
        public FsgsCompanyImportParamsView(IFsgsCompanyImportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Explicit interface implementation that returns the same typed ViewModel the base view
        /// holds.
        /// </summary>
        IConnectionImportParamsViewModel IConnectionImportParamsView.ViewModel
        {
            get { return ViewModel; }
        }
    }
}
