/*
 * WPF view for the DirtyDocumentsListFilterFilter screen. The constructor gives the injected view
 * model to BaseView, and only then does InitializeComponent build the XAML-declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for DirtyDocumentsListFilterFilterView.xaml
    /// </summary>
    public partial class DirtyDocumentsListFilterFilterView : BaseView<IDirtyDocumentsListFilterFilterViewModel>
    {
        public DirtyDocumentsListFilterFilterView(IDirtyDocumentsListFilterFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
