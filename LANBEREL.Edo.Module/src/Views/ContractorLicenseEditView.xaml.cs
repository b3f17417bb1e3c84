/*
 * Code-behind for the license editor: the view model comes in through the constructor and goes to
 * BaseView, and then the XAML markup is loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Представление редактирования лицензии контрагента
    /// </summary>
    internal partial class ContractorLicenseEditView : BaseView<IContractorLicenseEditViewModel>
    {
        public ContractorLicenseEditView(IContractorLicenseEditViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
