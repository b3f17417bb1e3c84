/*
 * Code-behind for the reporting filter view: it hands the filter view model to the BaseView
 * constructor, then loads the XAML layout.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для FsgsReportingFilterView.xaml
    /// </summary>
    internal partial class FsgsReportingFilterView : BaseView<IFsgsReportingFilterViewModel>
    {
        public FsgsReportingFilterView(IFsgsReportingFilterViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
