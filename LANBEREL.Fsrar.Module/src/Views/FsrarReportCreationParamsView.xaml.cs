/*
 * Code-behind that passes the report-creation parameters view model to the base view constructor,
 * then loads the markup with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление параметров создания отчета
    /// </summary>
    internal partial class FsrarReportCreationParamsView : BaseView<IFsrarReportCreationParamsViewModel>
    {
        public FsrarReportCreationParamsView(IFsrarReportCreationParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
