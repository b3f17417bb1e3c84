/*
 * View for the department list dialog. It only builds its markup and hands the model to BaseView.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Представление списка отделений ПФР.
    /// </summary>
    public partial class PfrDepartmentListView : BaseView<IPfrDepartmentListViewModel>
    {
        public PfrDepartmentListView(IPfrDepartmentListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
