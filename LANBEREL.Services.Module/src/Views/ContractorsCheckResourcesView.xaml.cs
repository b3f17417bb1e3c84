/*
 * XAML view; the constructor gives the view model to BaseView and then calls InitializeComponent
 * to load its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление раздела ресурсов проверки контрагентов
    /// </summary>
    public partial class ContractorsCheckResourcesView : BaseView<IContractorsCheckResourcesViewModel>
    {
        public ContractorsCheckResourcesView(IContractorsCheckResourcesViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
