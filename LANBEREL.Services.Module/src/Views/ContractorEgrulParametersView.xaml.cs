/*
 * XAML view whose constructor passes the injected view model to BaseView before
 * InitializeComponent loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление выписок ЕГРЮЛ в карточке контрагента
    /// </summary>
    internal partial class ContractorEgrulParametersView : BaseView<IContractorEgrulParametersViewModel>
    {
        public ContractorEgrulParametersView(IContractorEgrulParametersViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
