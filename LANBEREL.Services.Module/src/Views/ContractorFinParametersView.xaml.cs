/*
 * XAML view; the constructor hands the view model to BaseView, then InitializeComponent builds the
 * visual tree from markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление бухгалтерской отчетности в карточке контрагента
    /// </summary>
    public partial class ContractorFinParametersView : BaseView<IContractorFinParametersViewModel>
    {
        public ContractorFinParametersView(IContractorFinParametersViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
