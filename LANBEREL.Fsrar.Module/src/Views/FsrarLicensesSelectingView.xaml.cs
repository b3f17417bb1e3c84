/*
 * Code-behind that hands the license-selection view model to the base view and then loads the
 * view's XAML content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление выбора лицензий
    /// </summary>
    internal partial class FsrarLicensesSelectingView : BaseView<IFsrarLicensesSelectingViewModel>
    {
        public FsrarLicensesSelectingView(IFsrarLicensesSelectingViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
