/*
 * Code-behind for the PFR drafts list filter panel: it hands the filter view model to BaseView and
 * then loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Фильтр списка черновиков ПФР.
    /// </summary>
    public partial class DirtyDocumentsListFilterView : BaseView<IPfrDirtyDocumentsListFilterViewModel>
    {
        public DirtyDocumentsListFilterView(IPfrDirtyDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
