/*
 * View for choosing activity areas; the injected view model goes to BaseView before
 * InitializeComponent loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление выбора мест осуществления деятельности
    /// </summary>
    internal partial class FsrarActivityAreasSelectingView : BaseView<IFsrarActivityAreasSelectingViewModel>
    {
        public FsrarActivityAreasSelectingView(IFsrarActivityAreasSelectingViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
