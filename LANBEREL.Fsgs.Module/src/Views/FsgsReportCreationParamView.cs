/*
 * Binds an injected IFsgsReportCreationParamViewModel to this view through the BaseView
 * constructor, then loads the component with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsReportCreationParamViewModel.
    /// </summary>
    public partial class FsgsReportCreationParamView : BaseView<IFsgsReportCreationParamViewModel>
    {
        public FsgsReportCreationParamView(IFsgsReportCreationParamViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
