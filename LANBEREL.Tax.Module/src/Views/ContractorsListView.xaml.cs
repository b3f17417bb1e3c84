/*
 * Code-behind for a WPF view: the constructor passes the injected contractor-list view model to
 * the BaseView base constructor and then loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для ContractorsListView.xaml
    /// </summary>
    public partial class ContractorsListView : BaseView<IContractorsListViewModel>
    {
        public ContractorsListView(IContractorsListViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
